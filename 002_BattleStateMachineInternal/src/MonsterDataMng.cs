using static GameWebAPI;

/// <summary>
/// The monsters of the player and of the master data.
/// </summary>
public class MonsterDataMng
{
	private static MonsterDataMng instance = new MonsterDataMng();

	public static MonsterDataMng Instance()
	{
		return instance;
	}

	public string GetMonsterIconPathByID(string monsterId)
	{
		return "MonsterIcon/" + monsterId;
	}

	public class MonsterData
	{
		public RespDataMA_GetMonsterM.MonsterM monsterMG;
	}
}
