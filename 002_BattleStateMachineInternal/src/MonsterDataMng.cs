using System.Collections.Generic;
using UnityEngine;
using static GameWebAPI;

/// <summary>
/// The monsters of the player and of the master data, and their icons.
/// </summary>
public class MonsterDataMng
{
	private static MonsterDataMng instance = new MonsterDataMng();

	private readonly List<MonsterData> monsterDataList = new List<MonsterData>();

	public static MonsterDataMng Instance()
	{
		return instance;
	}

	/// <summary>
	/// A monster of the master data's id; its master entry is null for an unknown id.
	/// </summary>
	public MonsterData CreateMonsterDataByMID(string monsterId)
	{
		MonsterData data = new MonsterData();
		foreach (RespDataMA_GetMonsterM.MonsterM monster in MasterDataMng.Instance().RespDataMA_MonsterM.monsterM)
		{
			if (monster.monsterId == monsterId)
			{
				data.monsterMG = monster;
			}
		}
		return data;
	}

	/// <summary>
	/// A new icon of the monster under parent, at the scale and position given.
	/// </summary>
	public GUIMonsterIcon MakePrefabByMonsterData(MonsterData data, Vector3 scale, Vector3 localPos, Transform parent, bool isActive)
	{
		GameObject go = GUIManager.LoadCommonGUI("Common/MonsterIcon", parent.gameObject);
		go.transform.localScale = scale;
		go.transform.localPosition = localPos;
		go.SetActive(isActive);
		GUIMonsterIcon icon = go.GetComponent<GUIMonsterIcon>();
		icon.Data = data;
		icon.ShowGUI();
		return icon;
	}

	public string GetMonsterIconPathByID(string monsterId)
	{
		return "MonsterIcon/" + monsterId;
	}

	/// <summary>
	/// The icon of an evolution item (a soul) by its id.
	/// </summary>
	public string GetEvolveItemIconPathByID(string id)
	{
		return "EvolveItemIcon/" + id;
	}

	/// <summary>
	/// Rebuilds the player's monsters from the server's last monster list.
	/// </summary>
	public void RefreshMonsterDataList()
	{
		monsterDataList.Clear();
		RespDataUS_GetMonsterList list = DataMng.Instance().RespDataUS_GetMonsterList;
		if (list == null)
		{
			return;
		}
		foreach (RespDataUS_GetMonsterList.UserMonster monster in list.userMonsterList)
		{
			monsterDataList.Add(CreateMonsterDataByMID(monster.monsterId));
		}
	}

	public class MonsterData
	{
		public RespDataMA_GetMonsterM.MonsterM monsterMG;
	}

	public class MonsterEvolveData
	{
	}
}
