/*
 * Global access point for two sound channels, laughter and result, which load clips by number from
 * Resources. The instance is the last one whose Awake ran.
 */
using UnityEngine;

public class SoundMgr : MonoBehaviour {

	static SoundMgr m_Instane;

	public static SoundMgr Instane
	{
		get
		{
			return m_Instane;
		}
	}

	public AudioSource ac;        //笑声音效
	public AudioSource jsac;      //结算声效

	void Awake()
	{
		m_Instane = this;
	}

	public void PlaySound(Enum_Sound type)   // 播放声音
	{
		//加载声音   Audio在Resoureces的路径  
		AudioClip clip = Resources.Load("Sound/laugh" + (int)type) as AudioClip;  //通过AudioClip类创建一个clip实例
		Debug.Log ((int)type);
		if (clip != null) 
		{
			Debug.Log (clip);
			ac.clip = clip;
			ac.Play ();
		}

	}

	public void PlayJieSuanSound(Enum_RandomResult type)   // 播放声音
	{
		//加载声音   Audio在Resoureces的路径  
		AudioClip clip = Resources.Load("Sound/drink" + (int)type) as AudioClip;  //通过AudioClip类创建一个clip实例
		if (clip != null) 
		{
			Debug.Log (clip);
			jsac.clip = clip;
			jsac.Play ();
		}
	}
}
