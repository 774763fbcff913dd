/*
 * Prize wheel driven by drag. A large enough drag starts a TweenRotation to a random angle. Update
 * then lowers the global time scale, which slows the tween and the ticking sound together. When
 * the scale is near zero, it reads the final angle, asks MainLogic for the segment and reports the
 * result. OnEnable re-rolls the segment prizes and resets the wheel.
 */
using UnityEngine;
using System.Collections;

// 转盘控制
public class UIZhuanPan : MonoBehaviour {

	private float mTrunTime = 3.0f;  // 持续时间
	private bool isTruning;          // 判断转盘是否在转动
	private TweenRotation TR;        // 转盘转动
	private BoxCollider mBoxCollider;    // 区域
	private Vector2 mZhuanPanPosX;		//转盘两条线位置(暂时使用)
	private float mZhuanPanPosY;		
	public UISprite[] SpriteArray;   // 转盘图片数组（12）
	public ZhuanPanType[] TypeArray;  // 转盘类型数组（12）
	public UIWidget widZhuanPan;         // 透明度
	public AudioSource ZhuanPanAudio;   // 旋转声音
	private float time;     // 计时器

	void Awake()
	{
		TR = gameObject.GetComponent<TweenRotation> ();
		TR.duration = mTrunTime;      
		// The tween must follow the time scale, because the slowdown works through Time.timeScale.
		TR.ignoreTimeScale = false;
		mBoxCollider = this.gameObject.GetComponent<BoxCollider> ();
		mZhuanPanPosX = new Vector2 (-38f, 38f);
	}

	void OnEnable()
	{
		ResetSprite ();     // 重置转盘图片
		// 重置数据
		widZhuanPan.alpha = 1f;
		transform.localRotation = Quaternion.identity;
		mBoxCollider.enabled = true;
		TR.enabled = false;
		isTruning = false;
		time = 0;
	}

	void OnDrag(Vector2 delta)
	{
		// A drag moving less than 20 on both axes is ignored.
		if (delta.x >20f || delta.y <-20f)      // 按住滚动滚轮转动
		{
			if (!isTruning) 
			{
				float mtempx = Mathf.Abs (delta.x);
				float mtempy = Mathf.Abs (delta.y);
				float tt = (mtempx > mtempy) ? delta.x : delta.y;
				// For a mostly vertical drag, the sign depends on which side of the screen the
				// pointer is on. For a mostly horizontal drag, it depends on whether the pointer
				// is above or below the centre. This keeps the spin direction following the drag
				// around the wheel.
				if (mtempy > mtempx) 
				{
					if (Input.mousePosition.x > Screen.width / 2f) 
					{
						RotateItem (tt);
					} else 
					{
						RotateItem (-tt);
					}
				} else 
				{
					if (Input.mousePosition.y > Screen.height / 2f - 30) 
					{
						RotateItem (-tt);
					} else 
					{
						RotateItem (tt);
					}
				}
			}
		}
		else if (delta.x <-20f || delta.y >20f)
		{
			if (!isTruning) 
			{
				float mtempx = Mathf.Abs (delta.x);
				float mtempy = Mathf.Abs (delta.y);
				float tt = (mtempx > mtempy) ? delta.x : delta.y;
				if (mtempy > mtempx) 
				{
					if (Input.mousePosition.x > Screen.width / 2f) 
					{
						RotateItem (tt);
					} else 
					{
						RotateItem (-tt);
					}
				} else 
				{
					if (Input.mousePosition.y > Screen.height / 2f - 30) 
					{
						RotateItem (-tt);
					} else 
					{
						RotateItem (tt);
					}
				}
			}
		}
	}

	void RotateItem(float dragAmount)
	{
		StartCoroutine("PlaySound");  // 开一个协程每0.02秒执行一次播放声音
		TR.enabled = true;
		TR.ResetToBeginning();   
		TR.from = Vector3.zero;  // 设置初始位置
		// The target angle scales with the drag delta. For example, a random 1200 times a delta of
		// 25 gives 30000 degrees.
		TR.to = new Vector3(0f, 0f, Random.Range(1080, 1680) * dragAmount);   // 随机转动角度
		TR.PlayForward();  // 开始旋转
		isTruning = true;  // 设置旋转开启
		mBoxCollider.enabled = false;  // 关闭碰撞体
	}

	void Update()
	{
		if (isTruning) 
		{
			time+=Time.deltaTime;    // 自加
			// Lerp clamps its input, so the scale falls from 1 toward 0. Time.deltaTime is itself
			// scaled, so time grows more slowly as the scale drops and the stop eases in.
			SetTimeScale(Mathf.Lerp(1f,0f,time));    // 根据时间UPDATE世界比例
		}
		if (Time.timeScale < 0.0001f) // 当转盘转完后、并且时间比例被设为0
		{
			if (isTruning) 
			{
				int id = 0;
				// Euler z is in the range 0 to 360. Values over 180 are shifted into the range
				// -180 to 180 before CheckPosition.
				if (TR.transform.localEulerAngles.z > 180) {
					id = MainLogic.m_Instance.CheckPosition (TR.transform.localEulerAngles.z - 360);
				} else {
					id = MainLogic.m_Instance.CheckPosition (TR.transform.localEulerAngles.z);
				}
				//播放弹幕
				MainLogic.m_Instance.PlayDanMu (TypeArray [id].mZhuanPanType);
				MainLogic.m_Instance.OpenJieSuanUI ((int)TypeArray [id].mZhuanPanType);
				SoundMgr.Instane.PlayJieSuanSound (TypeArray [id].mZhuanPanType);
				widZhuanPan.alpha = 0.2f;
			}
			isTruning = false;   // 重置为false
			time = 0;    // 清0
			TR.enabled = false;    // 设置转盘关闭
			mBoxCollider.enabled = true;  // 为可继续点击状态
			SetTimeScale(1f);   // 恢复世界比例
			StopCoroutine("PlaySound");  // 关闭协程
		}
	}

	void SetTimeScale(float scale)
	{
		Time.timeScale = scale;
	}

	IEnumerator PlaySound()
	{
		while (true) 
		{
			// WaitForSeconds uses scaled time, so the ticks space out as the wheel slows.
			yield return new WaitForSeconds(0.02f);
			ZhuanPanAudio.Play ();
		}
	}

	void ResetSprite()
	{
		for (int i = 0; i < SpriteArray.Length; i++) 
		{
			int mtempNum = RandomNum ();
			SpriteArray [i].spriteName = string.Format ("Ui_JP_0{0}", mtempNum + 1);
			SpriteArray [i].MakePixelPerfect ();
			TypeArray [i].mZhuanPanType = (Enum_RandomResult)mtempNum;
		}
	}

	int RandomNum()
	{
		// Of the values 1 to 100, 25% give 0, 25% give 1, 30% give 2 and 20% give 3. Each result
		// also picks sprite suffix result+1.
		int mtemp = Random.Range (1, 101);
		if (mtemp > 0 && mtemp <= 25) 
		{
			return 0;
		}else if (mtemp <= 50) 
		{
			return 1;
		}else if (mtemp <= 80) 
		{
			return 2;
		}else 
		{
			return 3;
		}
	}

	void OnDisable()
	{
		// Restores normal time if the wheel is disabled mid-spin.
		SetTimeScale (1f);
	}
}
