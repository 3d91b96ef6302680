/*
 * Shows a boss monster's icon and its resistance objects in the party view.
 */
using UnityEngine;
using System.Collections.Generic;
using static GameWebAPI;

public sealed class PartyBossRegistance : MonoBehaviour
{
	[SerializeField]
	private List<GameObject> toleranceGOs;
	[SerializeField]
	private GUIMonsterIcon guiMonsterIcon;

	public void SetIcon(MonsterDataMng.MonsterData monsterData)
	{
		// アイコンをセットする時にはタッチ動作を一時解除
		guiMonsterIcon.SetTouchAct_S(null);
		// Both touch handlers are cleared before the new data is shown.
		guiMonsterIcon.SetTouchAct_L(null);

		guiMonsterIcon.Data = monsterData;
		guiMonsterIcon.ShowGUI();
	}

	public void SetTolerances(RespDataMA_GetMonsterResistanceM.MonsterResistanceM resistanceM)
	{
		// The work is passed to MonsterDetailUtil, which updates the serialized tolerance objects.
		MonsterDetailUtil.SetTolerances(resistanceM, toleranceGOs);
	}
}
