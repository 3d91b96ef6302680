/*
 * Shows a monster's resistances as icons: the fourteen master values are read in a fixed order,
 * and each value drives the object at the same index.
 */
using System.Collections.Generic;
using UnityEngine;
using static GameWebAPI;

public static class MonsterDetailUtil
{
	/// <summary>
	/// Indexed by the parsed value, so 2 picks the weak sprite.
	/// </summary>
	private static readonly string[] toleranceSpriteNames = { string.Empty, "Common02_Resist_Strong", "Common02_Resist_Weak", "Common02_Resist_Invalid" };

	/// <summary>
	/// Shows on each object, in the master's order, the icon of its tolerance; a normal tolerance shows none.
	/// </summary>
	public static void SetTolerances(RespDataMA_GetMonsterResistanceM.MonsterResistanceM resistanceM, List<GameObject> toleranceGOs)
	{
		string[] values =
		{
			resistanceM.none, resistanceM.fire, resistanceM.water, resistanceM.thunder, resistanceM.nature, resistanceM.light, resistanceM.dark,
			resistanceM.stun, resistanceM.skillLock, resistanceM.sleep, resistanceM.paralysis, resistanceM.confusion, resistanceM.poison, resistanceM.death,
		};
		for (int i = 0; i < toleranceGOs.Count && i < values.Length; i++)
		{
			// A null or empty value reads as 0, which hides the object.
			int value = string.IsNullOrEmpty(values[i]) ? 0 : int.Parse(values[i]);
			toleranceGOs[i].SetActive(value != 0);
			if (value != 0)
			{
				toleranceGOs[i].GetComponent<UISprite>().spriteName = toleranceSpriteNames[value];
			}
		}
	}
}
