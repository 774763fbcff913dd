/*
 * Holds the prize for one wheel segment. The enum values 0 to 3 match the values RandomNum
 * returns.
 */
using UnityEngine;

public class ZhuanPanType : MonoBehaviour {

	public Enum_RandomResult mZhuanPanType;
}

public enum Enum_RandomResult
{
	Enum_OneGlass = 2,      // 喝一大口
	Enum_TwoGlass = 1,      // 喝两大口
	Enum_Zero = 3,          // 发片给出题的人
	Enum_Together = 0,      // 一起喝所选的酒
}

public enum Enum_Sound
{
	Laugh01 = 1,
	Laugh02,
	Laugh03,
	Laugh04,
	Laugh05
}
