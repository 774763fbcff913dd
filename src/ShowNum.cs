/*
 * Shows a non-negative integer as a row of digit sprites. SetNum writes a whole number at once,
 * and AddNum appends one digit at a time. Both keep the digits in singleNum, and CurrentNum
 * rebuilds the value from them unless SetNum stored it. ResetData sets up the arrays on first use
 * and clears the display.
 */
using UnityEngine;

public class ShowNum : MonoBehaviour {

	public UISprite[] spNum;

	private int[] singleNum;
	private int inDex;
	private bool isSet;
	private Vector3 mTrans;

	private int currentNum;

	private bool hasInit;

	public int CurrentNum
	{
		get
		{
			return GetNum();
		}
	}

	/// <summary>
	/// 追加一位数字
	/// </summary>
	/// <param name="num">Number.</param>
	public void AddNum(int num)
	{
		// A negative digit clears the display and adds nothing.
		if (num < 0) 
		{
			ResetData();
			return;
		}
		isSet = false;
		// Fills the first hidden sprite. If every sprite is already shown, the digit is dropped.
		for (int i = 0; i < spNum.Length; i++) 
		{
			if (spNum [i].gameObject.activeSelf)
				continue;
			spNum [i].gameObject.SetActive (true);
			spNum [i].spriteName = num.ToString();
			singleNum [i] = num;
			inDex++;
			break;
		}
		SetPosition ();
	}

	/// <summary>
	/// 设置数字
	/// </summary>
	/// <param name="num">Number.</param>
	public void SetNum(int num)
	{
		ResetData ();
		if (num < 0) 
		{
			return;
		}
		string str = num.ToString ();
		// A number with more digits than sprites leaves the display cleared.
		if (str.Length <= spNum.Length) 
		{
			isSet = true;
			currentNum = num;
			for (int i = 0; i < str.Length; i++) 
			{
				spNum [i].spriteName = str [i].ToString();
				spNum [i].gameObject.SetActive (true);
				singleNum [i] = str [i] - '0';
			}
			inDex = str.Length;
		}
		SetPosition ();
	}

	private int GetNum()
	{
		if (isSet) 
		{
			return currentNum;
		}
		currentNum = 0;
		for (int i = 0; i < inDex; i++) 
		{
			// Digits {4,0,7} with inDex 3 give 4*100 + 0*10 + 7 = 407.
			currentNum += (int)System.Math.Pow (10, inDex - 1 - i) * singleNum [i];
		}
		return currentNum;
	}

	private void SetPosition()
	{
		int dex = 0;
		for (int i = 0; i < spNum.Length; i++) 
		{
			if (spNum [i].gameObject.activeSelf) 
			{
				dex++;
			}
		}
		if (dex > 0) 
		{
			// Each shown digit after the first moves the row 10 units left, so three digits shift
			// it by 20.
			transform.localPosition = new Vector3 (mTrans.x - 10 * (dex - 1), mTrans.y, 0);
		}
	}

	private void ResetData()
	{
		if (!hasInit) 
		{
			InitData ();
		}
		for (int i = 0; i < spNum.Length; i++) 
		{
			spNum[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < singleNum.Length; i++) 
		{
			singleNum [i] = 0;
		}
		transform.localPosition = mTrans;
		inDex = 0;
		isSet = false;
	}

	// 初始化数据
	private void InitData()
	{
		if (singleNum == null) 
		{
			singleNum = new int[spNum.Length];
		}
		if (mTrans == Vector3.zero) 
		{
			mTrans = transform.localPosition;
		}
		hasInit = true;
	}
}
