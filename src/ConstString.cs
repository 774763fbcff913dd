/*
 * Holds the pools of scrolling message text for each wheel outcome. The game shows every line of
 * one pool at once, each on its own label, so no pool may have more entries than there are message
 * labels.
 */
using UnityEngine;

public class ConstString {

	//if多谢一次，在增加数组长度
	//开一杯文字组合
	public static string[] OneGlass = new string[3] {"逃脱不了的命运23333、你以为你逃的了？！！","笑cry、呵呵哒！!!","悲伤逆流成河哈哈哈哈哈哈！！！！"};
	//开两杯文字组合
	public static string[] TwoGlass = new string[7] {"前方高能预警！！","哈哈哈哈哈哈哈哈哈哈哈哈哈哈哈哈!!","2333333333333333！！","王之蔑视、倒霉催的2333333",
					"我体内的洪荒之力都要爆表了…","天啦噜！我看到了实体版的悲伤！","HIGH起来！不要停！"};

	//开零杯文字组合
	public static string[] Zero = new string[2] {"哈哈哈哈哈哈哈幸运女神眷顾我！！","操艹草艹！魂淡！!!"};

	//交换文字组合
	public static string[] Change = new string[6] {"另一个倒霉鬼是！谁！、快快快！交杯交杯！！","呔！妖孽！不要找我!!",
						"哈哈哈红红火火恍恍惚惚何厚铧、我就静静的看着你们装逼、魂淡！我们先绝交3分钟！！！",
						"噢买累跌嘎嘎！、NONONONONO","哈哈哈哈哈哈 算账的时候到了！！！！…",
						"我的内心是无比崩溃的…、哟哟哟切克闹！！"};
}
