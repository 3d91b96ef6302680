/// <summary>
/// A character as the battle data describes it, before the battle changes it.
/// </summary>
public class BattleCharacterStatus
{
	public string id;
	public string name;
	public string prefabId;
	public int hp;
	public int attackPower;
	public int defencePower;
	public int specialAttackPower;
	public int specialDefencePower;
	public int speed;
	public int level;
	public int luck;
	public int maxAp = 5;
	public string[] skillIds;
	public Tolerance tolerance = new Tolerance();
	public EvolutionStep evolutionStep;
	public Species species;
}

public class PlayerStatus : BattleCharacterStatus
{
	public string thumbnailId;
	public bool isHavingLeaderSkill;
	public string leaderSkillId;
	public int arousal;
	public Talent talent = new Talent();
	public int friendshipLevel;
	public int maxFriendshipLevel;
}

public class EnemyStatus : BattleCharacterStatus
{
	public Enemy.AI.EnemyAIPattern enemyAiPattern;

	/// <summary>What the enemy drops when it dies: 0 nothing, 1 a normal item, 2 a rare item.</summary>
	public int dropItem;
}

/// <summary>
/// A leader's skill: rises, in percent, of every player's stats.
/// </summary>
public class LeaderSkillStatus
{
	public string id;
	public string name;
	public string description;
	public int hpUpRate;
	public int attackUpRate;
	public int defenceUpRate;
	public int speedUpRate;
}
