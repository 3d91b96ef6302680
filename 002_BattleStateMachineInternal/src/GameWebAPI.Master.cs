/// <summary>
/// Master data tables, as the server sends them.
/// </summary>
public partial class GameWebAPI
{
	public class RespDataMA_GetMonsterM : WebAPI.ResponseData
	{
		public MonsterM[] monsterM;

		public class MonsterM
		{
			public string monsterId;
			public string monsterName;
		}
	}

	public class RespDataMA_GetSoulM : WebAPI.ResponseData
	{
		public SoulM[] soulM;

		public class SoulM
		{
			public string soulId;
			public string soulName;
		}
	}

	public class RespDataMA_GetAssetCategoryM : WebAPI.ResponseData
	{
		public AssetCategoryM[] assetCategoryM;

		public class AssetCategoryM
		{
			public string assetCategoryId;
			public string assetTitle;
		}
	}

	public class RespDataMA_GetItemM : WebAPI.ResponseData
	{
		public ItemM[] itemM;

		public class ItemM
		{
			public string itemId;
			public string name;
			public string img;
		}
	}

	/// <summary>
	/// The texts of the alerts, by their code.
	/// </summary>
	public class RespDataMA_MessageM : WebAPI.ResponseData
	{
		public MessageM[] messageM;

		public class MessageM
		{
			public string messageCode;
			public string title;
			public string messageText;
		}
	}

	public class RespDataMA_GetMonsterResistanceM : WebAPI.ResponseData
	{
		public MonsterResistanceM[] monsterResistanceM;

		/// <summary>
		/// One value a tolerance, in this order: 0 normal, 1 strong, 2 weak, 3 invalid.
		/// </summary>
		public class MonsterResistanceM
		{
			public string monsterResistanceId;
			public string none;
			public string fire;
			public string water;
			public string thunder;
			public string nature;
			public string light;
			public string dark;
			public string stun;
			public string skillLock;
			public string sleep;
			public string paralysis;
			public string confusion;
			public string poison;
			public string death;
		}
	}
}
