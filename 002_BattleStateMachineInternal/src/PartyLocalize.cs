/*
 * Text formatters for level displays: "now/max", with an optional color tag, and the text for the
 * EXP still needed to level up.
 */
using UnityEngine;

public class PartyLocalize
{
	//最大LVを += "/最大Lv"  Ver
	public static string MaxLevelFormat(string nowLevel, string maxLevel)
	{
		return string.Format("{0}/{1}", nowLevel, maxLevel);
	}

	//最大LVを += "/最大Lv" + 成長率の色付け Ver
	public static string MaxLevelFormatForReinForcement(string colorCode, string nowLevel, string maxLevel)
	{
		//成長率の加算に色付け
		string base_nowLevele = string.Format("[{0}]{1}[-]", colorCode, nowLevel);
		// Example: colorCode "ff0000", now "10", max "50" gives "[ff0000]10[-]/50" followed by
		// three spaces.
		string wk = string.Format("{0}/{1}", base_nowLevele, maxLevel);
		wk += "   ";

		return wk;
	}

	public static string NextLevelFormat(string nextLevel)
	{
		// Example: "120" gives "あと120EXPでLv.UP".
		return string.Format("あと{0}EXPでLv.UP", nextLevel);
	}
}
