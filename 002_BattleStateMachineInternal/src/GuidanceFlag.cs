/*
 * Keeps one process-wide static list of raised guidance flags. FlagON adds a flag at most once,
 * and the IsFlag overloads check it by enum value or by name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GuidanceMaster;

public static class GuidanceFlag  {
	public enum FlagName {
		BATTLE_LOSING = 1,
	}

	static List<FlagName> flagList = new List<FlagName>();

	public static void FlagON(FlagName flagName) {
		if ( flagList.Contains (flagName) == false) {
			flagList.Add(flagName);
		}
	}

	public static bool IsFlag(FlagName flagName) {
		return flagList.Contains (flagName);
	}

	public static bool IsFlag(String flagName) {
		var flag = false;
		// Enum.Parse throws on null or unmatched names, and the catch turns that into false.
		try {
			var enumFlagName = (FlagName) Enum.Parse (typeof(FlagName), flagName);
			flag = flagList.Contains (enumFlagName);
		}
		catch {
			// NG:enum化できなかった場合
		}
		return flag;
	}
}
