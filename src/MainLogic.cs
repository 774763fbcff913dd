/*
 * Runs a number-guessing game and the screens around it. The first valid entry, from 1 to 99,
 * becomes the secret number. Each later guess inside the open range (mMinNum, mMaxNum) narrows
 * that range, until a guess equals the secret and GameOver shows the result. Separately,
 * CheckPosition turns a wheel angle into a sector index. SetMsg scrolls a pool of ConstString
 * lines across randomly chosen labels, and OpenJieSuanUI picks the settlement sprites by name.
 */
using UnityEngine;

public class MainLogic : MonoBehaviour {

	//Label对象---用于显示最大值，文字型，我只用来存储显示了
	public ShowNum lbMaxNum;
	//Label对象---用于显示最小值，文字型，我只用来存储显示了
	public ShowNum lbMinNum;
	//Label对象---用于显示目标值，文字型，我只用来存储显示了
	public ShowNum lbTargetNum;
	//Label对象---用于显示玩家输入的值，文字型，我只用来存储显示了
	public ShowNum lbInput;
	//Item对象---用于显示0、1、2、3、4、5、6、7、8、9
	public NumberItem[] m_NumberItem;
	//UI界面游戏开始的时候上面有游戏介绍，所以我做了个隐藏的图片
	//放置到该位置，以便切换状态
	public GameObject goTitle;
	//UI界面---显示结果界面
	public GameObject goResult;
	//UI界面---红色提示  大笑，哭泣 等
	public UILabel[] lbMsg;
	//背景图片
	public GameObject goBG;
	//转盘
	public GameObject goZhuanPan;
	//置放含字的转盘
	public GameObject goHe;
	//规则
	public GameObject goGuiZe;
	//结算
	public GameObject goJieSuan;
	//转盘
	public ZhuanPanType[] mZhuanPanItem;

	public  UISprite spJieSuanTouXiang;

	public UISprite spJieSuanWenZi;

	public UIWidget HeBGWidget;
	//单例
	public static MainLogic m_Instance;
	//真实值
	private int mTrueNum;
	//当前值
	private int mCurrentNum;
	//最大值
	private int mMaxNum;
	//最小值
	private int mMinNum;
	//记录是否游戏开始了
	private bool isInGame;
	//游戏结束标志
	private bool hasDone;
	//常量，表示无效值-1
	private int CONST_FALSE = -1;
	//记录红色提示的Label的初始位置
	private Vector3[] mLbMsgTrans;

	/// <summary>
	/// Stores each message label's starting position so that ResetLbMsgPosition can put it back;
	/// Awake runs before OnEnable, which already needs these positions.
	/// </summary>
	void Awake()
	{
		m_Instance = this;
		mLbMsgTrans = new Vector3[lbMsg.Length];
		for (int i = 0; i < lbMsg.Length; i++) 
		{
			mLbMsgTrans[i] = lbMsg[i].transform.localPosition;
		}
	}

	void OnEnable()
	{
		ResetAllData ();
		// Gives each of the ten digit items its value, so m_NumberItem needs at least ten entries.
		for(int i = 0;i<10;i++)
		{
			m_NumberItem[i].Init (i);
		}
	}


	//点击Item
	public void SetInput(int num)
	{
		if (hasDone)
		{
			return;
		}
		//Label算加法
		lbInput.AddNum (num);

	}
	//点击“确定”按钮
	public void OnClickSure()
	{
		int currentNum = CONST_FALSE;
		if (isInGame) 
		{
			//拿出玩家输入的值
			currentNum = lbInput.CurrentNum;
			//如果是-1那无效，忽略
			if (currentNum == CONST_FALSE) 
			{
				return;
			}
			//如果是真实值
			if (currentNum == mTrueNum) 
			{
				//结束游戏
				GameOver ();
				return;
			}
			//如果超过当前最大最小的区间，那无效，忽略
			if (currentNum >= mMaxNum || currentNum <= mMinNum) 
			{
				lbInput.SetNum (CONST_FALSE);
			}
			//缩小区间，然后清空输入
			if (currentNum < mMaxNum && currentNum > mMinNum) 
			{
				// Example with a secret of 42 and bounds 0 to 100: a guess of 50 sets max to 50,
				// then a guess of 20 sets min to 20.
				if (currentNum < mTrueNum) 
				{
					mMinNum = currentNum;
				} 
				else if (currentNum > mTrueNum) 
				{
					mMaxNum = currentNum;
				}
				lbInput.SetNum (CONST_FALSE);
			}
		} 
		else 
		{
			currentNum = lbInput.CurrentNum;
			//是否有按输入键，且在1到99之间
			if(currentNum<=0 || currentNum>=100)
			{
				return;
			}
			//设置真实值并初始化区间
			mTrueNum = currentNum;
			mMaxNum = 100;
			mMinNum = 0;
			isInGame = true;
			lbInput.SetNum (CONST_FALSE);
			SetTilte (false);
		}
		if (!hasDone) 
		{
			lbMaxNum.SetNum (mMaxNum);
			lbMinNum.SetNum (mMinNum);
		}
	}
	//点击快捷删除按钮
	public void OnClickBackSpace()
	{
		if(hasDone)
		{
			return;
		}
		int num = lbInput.CurrentNum;
		// Removes the last digit by editing the text: 57 becomes 5, while 7 becomes an empty
		// string that fails to parse and turns into -1; -1 becomes "-", which also gives -1.
		string temp = num.ToString ();

		if(temp.Length >0)
		{
			Debug.Log (temp.Length+"   Before  "+temp);
			//移除输入的字符
			temp = temp.Remove(temp.Length - 1);
			Debug.Log (temp.Length+"   After  "+temp);
			//检测转换
			if(!int.TryParse(temp,out num))
			{
				num = CONST_FALSE;
			}
			Debug.Log (num+"   num");

			//设置显示为转换成功的值
			lbInput.SetNum(num);
		}
	}
	//点击快捷随机一个值
	public void RandomNum()
	{
		if(hasDone)
		{
			return;
		}
		
		int num = 0;
		//游戏开始，随取区间值
		if (isInGame) 
		{
			// Random.Range with ints excludes the upper value, so with min 20 and max 50 this
			// gives 21 to 49, always strictly inside the bounds.
			num = Random.Range (mMinNum + 1, mMaxNum);
		} 
		else //游戏未开始，随机整个范围值
		{
			num = Random.Range (1,100);
		}
		lbInput.SetNum (num);
	}
	//结束游戏
	void GameOver()
	{
		hasDone = true;
		lbTargetNum.SetNum (mTrueNum);
		lbMaxNum.SetNum (CONST_FALSE);
		lbMinNum.SetNum (CONST_FALSE);
		goResult.SetActive (true);
		goZhuanPan.SetActive (false);
		goBG.SetActive (true);
		// The int range excludes 6, so the sound value is 1 to 5.
		SoundMgr.Instane.PlaySound ((Enum_Sound)Random.Range (1,6));
		}
	
	//设置游戏开始后文字是否显示
	void SetTilte(bool isShow)
	{
		goTitle.SetActive (isShow);
	}
	//重新开始游戏
	public void ResetGame()
	{
		ResetAllData ();
		goZhuanPan.SetActive (false);
		goBG.SetActive (true);
		goResult.SetActive (false);
		goHe.SetActive (false);
		goGuiZe.SetActive (false);
		goJieSuan.SetActive (false);
		HeBGWidget.alpha = 1f;
	}
	//开始转转盘
	public void RandomResult()
	{
		goZhuanPan.SetActive (true);
		goBG.SetActive (false);
	}
	//播放弹幕
	public void PlayDanMu(Enum_RandomResult _Type)
	{
		SetMsg (_Type);
	}
	//返回转盘指针指向结果
	public int CheckPosition(float _Pos)
	{
		// Maps an angle in (-180, 180] to sectors 0 to 7. For example, 50 gives 1. Sector 4 wraps
		// across ±180, so -170 also gives 4. An angle of exactly -180, or any value outside the
		// range, is logged and gives 0.
		if(-60< _Pos && _Pos <=-15)
		{
			return 7;
		}
		if(-104.5 < _Pos && _Pos <= -60)
		{
			return 6;
		}
		if(-149 < _Pos && _Pos <= -104.5)
		{
			return 5;
		}
		if(-15 < _Pos && _Pos <=30)
		{
			return 0;
		}
		if(30 < _Pos && _Pos <= 76)
		{
			return 1;
		}
		if(76 < _Pos && _Pos <= 122)
		{
			return 2;
		}
		if(122 < _Pos &&_Pos<= 166)
		{
			return 3;
		}
		if(166 < _Pos && _Pos<= 180 || -180 < _Pos &&_Pos <= -149)
		{
			return 4;
		}
		Debug.Log("error: "+_Pos);
		return 0;
	}
	//根据转盘结果显示弹幕提示
	private void SetMsg(Enum_RandomResult res)
	{
		// Stops any running scroll and restores start positions, so the new messages begin from
		// their original places.
		ResetLbMsgPosition ();
		switch (res) 
		{
		//开一杯
		case Enum_RandomResult.Enum_OneGlass:
			SetMsg(ConstString.OneGlass);
			break;
		//开两杯
		case Enum_RandomResult.Enum_TwoGlass:
			SetMsg(ConstString.TwoGlass);
			break;
		//开零杯
		case Enum_RandomResult.Enum_Zero:
			SetMsg(ConstString.Zero);
			break;
		//交换
		case Enum_RandomResult.Enum_Together:
			SetMsg(ConstString.Change);
			break;
		}
	}
	//开一杯播放完毕打开合UI界面
	public void OpenHeUI()
	{
		PlayDanMu (Enum_RandomResult.Enum_OneGlass);
		HeBGWidget.alpha = 0.2f;
		OpenJieSuanUI (2);
	}
	//打开结算界面
	public void OpenJieSuanUI(int _Type)
	{
		// The index is shifted by one, so a type of 2 loads "UI_JieSuan_03" and
		// "UI_JieSuan_03_ziti".
		_Type += 1;
		goJieSuan.SetActive (true);
		//图集图片根据name设置
		spJieSuanTouXiang.spriteName = string.Format("UI_JieSuan_0{0}",_Type);
		spJieSuanWenZi.spriteName = string.Format("UI_JieSuan_0{0}_ziti",_Type);
	}
	//打开规则界面
	public void OpenGuiZeUI()
	{
		goGuiZe.SetActive (true);
	}
	//关闭规则界面
	public void CloseGuiZeUI()
	{
		goGuiZe.SetActive (false);
	}

	private void SetMsg(string[] msg)
	{
		// Every slot starts at -1, so no real label index counts as taken. CheckContains returns
		// true only when an index is not yet used, which means each message gets a different
		// label. This needs msg.Length to be no larger than lbMsg.Length, or the loop below never
		// finds a free index.
		int[] mTemp = new int[msg.Length];
		for (int k = 0; k < mTemp.Length; k++) 
		{
			mTemp[k] = CONST_FALSE;
		}
		for (int j = 0; j < mTemp.Length; j++) 
		{
			int temp = 0;
			do{
				temp = Random.Range(0,lbMsg.Length);
			}while (!CheckContains(mTemp,temp));
			mTemp[j] = temp;
		}
		for(int i = 0;i<msg.Length;i++)
		{
			lbMsg [mTemp[i]].text = msg[i];
			TweenPosition temp = lbMsg[mTemp[i]].GetComponent<TweenPosition>();
			if(temp != null)
			{
				temp.enabled = true;
				temp.from = mLbMsgTrans[mTemp[i]];
				// The label ends 700 units left of the origin, plus its own width, so it leaves
				// fully. The duration is the distance divided by a speed of 150 to 299. For
				// example, from x 400 with a width of 200, the label travels to -900; at a speed
				// of 200, 1300 units take 6.5 s.
				temp.to = new Vector3(-700 - lbMsg[mTemp[i]].localSize.x,temp.transform.localPosition.y,0);
				temp.duration = (temp.from.x - temp.to.x) / Random.Range(150,300);
				temp.PlayForward();
			}
		}
	}
	//重置红色提示文字的位置
	private void ResetLbMsgPosition()
	{
		for (int i = 0; i < lbMsg.Length; i++) 
		{
			// Unlike SetMsg, this loop does not check for null, so every message label must carry
			// a TweenPosition.
			TweenPosition temp = lbMsg[i].GetComponent<TweenPosition>();
			temp.ResetToBeginning();
			temp.enabled = false;
			lbMsg[i].transform.localPosition = mLbMsgTrans[i];
		}
	}

	private bool CheckContains(int[] temp,int num)
	{
		for (int i = 0; i < temp.Length; i++) 
		{
			if(temp[i] == num)
			{
				return false;
			}
		}
		return true;
	}
	//重置所有数据
	private void ResetAllData()
	{
		// Sets every value back to -1 and clears both flags, so the next valid entry becomes a new
		// secret.
		mTrueNum = CONST_FALSE;
		mMaxNum = CONST_FALSE;
		mMinNum = CONST_FALSE;
		isInGame = false;
		hasDone = false;
		lbTargetNum.SetNum (CONST_FALSE);
		lbMaxNum.SetNum (CONST_FALSE);
		lbMinNum.SetNum (CONST_FALSE);
		lbInput.SetNum (CONST_FALSE);
		SetTilte (true);
		ResetLbMsgPosition ();
	}
}
