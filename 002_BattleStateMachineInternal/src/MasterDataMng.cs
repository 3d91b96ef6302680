using LitJson;
using UnityEngine;
using static GameWebAPI;

/// <summary>
/// Keeps the master data tables of the game. Each table is read on first use from the local copy of the server's
/// table, Master/{table name} under Resources; the message master is set by MstDataUtilResources.
/// </summary>
public class MasterDataMng
{
	public enum MASTER_DATA_ID
	{
		ASSET_CATEGORY,
		MONSTER,
		MONSTERS,
		MONSTERG,
		MONSTER_EVOLUTION,
		MONSTER_EXPERIENCE,
		SKILL,
		SKILL_DETAIL,
		MONSTER_EVOLUTION_ROUTE,
		SOUL,
		RESISTANCE,
		TRIBE,
		GROWSTEP,
		FACILITY,
		FACILITY_UPGRADE,
		FACILITY_MEAT,
		FACILITY_WAREHOUSE,
		FACILITY_EXPUP,
		FACILITY_RESTAURANT,
		FACILITY_HOUSE,
		FACILITY_CONDITION,
		CODE_MASTER,
		MESSAGE_MASTER,
		WORLD_AREA,
		WORLD_STAGE,
		WORLD_DNG,
		TIPS,
		HELP_CATEGORY,
		HELP,
		TUTORIAL_NAVI_MASTER,
		TRANCE,
		TRIBE_TRANCE,
		ITEM,
		WORLD_DUNGEON_REWARD,
	}

	/// <summary>
	/// The kinds of asset, by the server's asset category id.
	/// </summary>
	public enum AssetCategory
	{
		MONSTER = 1,
		DIGI_STONE = 2,
		LINK_POINT = 3,
		TIP = 4,
		ITEM = 6,
		MEAT = 13,
		SOUL = 14,
	}

	private static MasterDataMng instance;

	private RespDataMA_GetMonsterM monsterM;
	private RespDataMA_GetItemM itemM;
	private RespDataMA_GetSoulM soulM;
	private RespDataMA_GetAssetCategoryM assetCategoryM;

	public RespDataMA_MessageM RespDataMA_MessageM;

	public static MasterDataMng Instance()
	{
		if (instance == null)
		{
			instance = new MasterDataMng();
		}
		return instance;
	}

	public RespDataMA_GetMonsterM RespDataMA_MonsterM
	{
		get { return monsterM ?? (monsterM = Load<RespDataMA_GetMonsterM>(MASTER_DATA_ID.MONSTER)); }
	}

	public RespDataMA_GetItemM RespDataMA_ItemM
	{
		get { return itemM ?? (itemM = Load<RespDataMA_GetItemM>(MASTER_DATA_ID.ITEM)); }
	}

	public RespDataMA_GetSoulM RespDataMA_SoulM
	{
		get { return soulM ?? (soulM = Load<RespDataMA_GetSoulM>(MASTER_DATA_ID.SOUL)); }
	}

	public RespDataMA_GetAssetCategoryM RespDataMA_AssetCategoryM
	{
		get { return assetCategoryM ?? (assetCategoryM = Load<RespDataMA_GetAssetCategoryM>(MASTER_DATA_ID.ASSET_CATEGORY)); }
	}

	private static T Load<T>(MASTER_DATA_ID id)
	{
		return JsonMapper.ToObject<T>(((TextAsset)Resources.Load("Master/" + id.GetTableName())).text);
	}
}
