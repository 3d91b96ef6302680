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
