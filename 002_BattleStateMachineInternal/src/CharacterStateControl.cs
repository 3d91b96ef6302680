using System;
using System.Collections.Generic;
using System.Linq;
using SufferType = SufferStateProperty.SufferType;

/// <summary>
/// One character in battle: its status as loaded, raised by the party leader's skill, with its HP, AP, states,
/// choice of skill and target, and its place in the turn order.
/// </summary>
public class CharacterStateControl
{
	/// <summary>Reviving or recovering AP fills the AP (a debugging switch of the battle scene).</summary>
	public static bool onUseRevivalMaxAp;

	private const int INITIAL_AP = 1;

	private readonly BattleCharacterStatus status;
	private int currentHp;
	private int currentAp;
	private readonly int baseAttack;
	private readonly int baseDefence;
	private readonly int baseSpecialAttack;
	private readonly int baseSpecialDefence;
	private readonly int baseSpeed;

	public readonly PlayerStatus playerStatus;
	public readonly EnemyStatus enemyStatus;
	/// <summary>The leader skill that the character shows; an empty one when it has none.</summary>
	public LeaderSkillStatus leaderSkillStatus;
	public CharacterParams CharacterParams { get; set; }
	public readonly CharacterSufferState currentSufferState = new CharacterSufferState();
	public readonly string[] skillIds;
	public readonly SkillStatus[] skillStatus;
	public int myIndex;
	public bool isEnemy;
	public bool isLeader;
	public bool isDiedJustBefore;
	public int isSelectSkill = -1;
	public CharacterStateControl targetCharacter;
	public int randomedSpeed;
	public int hate;

	/// <summary>How the last damage hit on the character met its tolerance.</summary>
	public Strength lastHitStrength;

	/// <summary>The character's place in this round's remaining turns, 1 next; -1 when it has none.</summary>
	public int skillOrder = -1;

	public readonly int maxHp;

	/// <param name="partyLeaderSkill">The party leader's skill, which raises the stats; null for none.</param>
	public CharacterStateControl(BattleCharacterStatus status, LeaderSkillStatus partyLeaderSkill)
	{
		this.status = status;
		playerStatus = status as PlayerStatus;
		enemyStatus = status as EnemyStatus;
		leaderSkillStatus = partyLeaderSkill ?? new LeaderSkillStatus();
		LeaderSkillStatus leader = leaderSkillStatus;
		maxHp = status.hp * (100 + leader.hpUpRate) / 100;
		baseAttack = status.attackPower * (100 + leader.attackUpRate) / 100;
		baseDefence = status.defencePower * (100 + leader.defenceUpRate) / 100;
		baseSpecialAttack = status.specialAttackPower * (100 + leader.attackUpRate) / 100;
		baseSpecialDefence = status.specialDefencePower * (100 + leader.defenceUpRate) / 100;
		baseSpeed = status.speed * (100 + leader.speedUpRate) / 100;
		currentHp = maxHp;
		skillIds = status.skillIds;
		skillStatus = new SkillStatus[skillIds.Length];
	}

	public string name { get { return status.name; } }
	public int level { get { return status.level; } }
	public int luck { get { return status.luck; } }
	public int maxAp { get { return status.maxAp; } }
	public int defaultMaxHp { get { return status.hp; } }
	public Tolerance tolerance { get { return status.tolerance; } }
	public EvolutionStep evolutionStep { get { return status.evolutionStep; } }
	public Species species { get { return status.species; } }
	public int arousal { get { return (playerStatus != null) ? playerStatus.arousal : 0; } }
	public Talent talent { get { return (playerStatus != null) ? playerStatus.talent : new Talent(); } }
	public int friendshipLevel { get { return (playerStatus != null) ? playerStatus.friendshipLevel : 0; } }
	public int maxFriendshipLevel { get { return (playerStatus != null) ? playerStatus.maxFriendshipLevel : 0; } }
	public bool isHavingLeaderSkill { get { return playerStatus != null && playerStatus.isHavingLeaderSkill; } }

	/// <summary>HP, kept within 0 and the max.</summary>
	public int hp
	{
		get { return currentHp; }
		set { currentHp = Math.Max(0, Math.Min(maxHp, value)); }
	}

	/// <summary>AP, kept within 0 and the max.</summary>
	public int ap
	{
		get { return currentAp; }
		set { currentAp = Math.Max(0, Math.Min(maxAp, value)); }
	}

	public bool isDied
	{
		get { return currentHp <= 0; }
	}

	public int attackPower { get { return Correct(baseAttack, SufferType.AttackUp, SufferType.AttackDown); } }
	public int defencePower { get { return Correct(baseDefence, SufferType.DefenceUp, SufferType.DefenceDown); } }
	public int specialAttackPower { get { return Correct(baseSpecialAttack, SufferType.SpAttackUp, SufferType.SpAttackDown); } }
	public int specialDefencePower { get { return Correct(baseSpecialDefence, SufferType.SpDefenceUp, SufferType.SpDefenceDown); } }
	public int speed { get { return Correct(baseSpeed, SufferType.SpeedUp, SufferType.SpeedDown); } }

	public float hitRateCorrection
	{
		get { return currentSufferState.GetCorrection(SufferType.HitRateUp, SufferType.HitRateDown); }
	}

	private int Correct(int value, SufferType up, SufferType down)
	{
		return (int)(value * currentSufferState.GetCorrection(up, down));
	}

	public bool IsSelectedSkill
	{
		get { return isSelectSkill >= 0; }
	}

	public SkillStatus currentSkillStatus
	{
		get { return IsSelectedSkill ? skillStatus[isSelectSkill] : null; }
	}

	public int GetSkillLength()
	{
		return skillIds.Length;
	}

	/// <summary>The index of the skill of that id; -1 when the character has none.</summary>
	public int SkillIdToIndexOf(string skillId)
	{
		return Array.IndexOf(skillIds, skillId);
	}

	public SkillStatus[] GetRemovedAttackSkillStatus(string attackSkillId)
	{
		return skillStatus.Where((s, i) => skillIds[i] != attackSkillId).ToArray();
	}

	public bool isApShortness(int skillIndex)
	{
		return skillStatus[skillIndex].needAp > ap;
	}

	public void InitializeAp()
	{
		ap = onUseRevivalMaxAp ? maxAp : INITIAL_AP;
	}

	/// <summary>The leader starts with its AP full.</summary>
	public void LeaderInitialize()
	{
		ap = maxAp;
	}

	/// <summary>The speed of this round: with onRandom a tenth more or less at random.</summary>
	public void SpeedRandomize(bool onRandom)
	{
		randomedSpeed = onRandom ? (int)(speed * BattleRandom.Range(0.9f, 1.1f)) : speed;
	}

	public void Kill()
	{
		hp = 0;
		currentSufferState.Clear();
	}

	/// <summary>A destruct that lands takes all the target's HP.</summary>
	public void OnHitDestruct()
	{
		Kill();
	}

	/// <summary>Back to life with full HP; the AP too when onUseRevivalMaxAp.</summary>
	public void Revival()
	{
		hp = maxHp;
		isDiedJustBefore = false;
		InitializeAp();
	}

	public bool Contains(CharacterStateControl[] characters)
	{
		return Array.IndexOf(characters, this) >= 0;
	}

	public static CharacterStateControl[] GetAliveCharacters(CharacterStateControl[] characters)
	{
		return characters.Where(c => !c.isDied).ToArray();
	}

	/// <summary>The turn order: the faster first, an enemy before a player of the same speed.</summary>
	public static CharacterStateControl[] SortedSpeedEnemyPriority(CharacterStateControl[] characters)
	{
		return characters.OrderByDescending(c => c.randomedSpeed).ThenByDescending(c => c.isEnemy).ToArray();
	}

	/// <summary>The most HP first, then the fastest.</summary>
	public static CharacterStateControl[] SortedHpSpeed(CharacterStateControl[] characters)
	{
		return characters.OrderByDescending(c => c.hp).ThenByDescending(c => c.speed).ToArray();
	}

	/// <summary>Targets for a skill: the lowest share of HP first.</summary>
	public static CharacterStateControl[] SortedTargetSelect(CharacterStateControl[] characters, SkillStatus skill)
	{
		return characters.OrderBy(c => (float)c.hp / c.maxHp).ThenBy(c => c.myIndex).ToArray();
	}

	/// <summary>Targets for an enemy's action: those its condition fits first, then by its rule.</summary>
	public static CharacterStateControl[] SortedTargetSelect(CharacterStateControl[] characters, SkillStatus skill, Enemy.AI.AIActionClip clip)
	{
		IOrderedEnumerable<CharacterStateControl> sorted = characters.OrderByDescending(c => clip.IsMachConditionTarget(c));
		switch (clip.targetSelectReference)
		{
		case Enemy.AI.AIActionClip.TargetSelectReference.Hate:
			return sorted.ThenByDescending(c => c.hate).ThenBy(c => c.myIndex).ToArray();
		case Enemy.AI.AIActionClip.TargetSelectReference.HighHp:
			return sorted.ThenByDescending(c => c.hp).ThenBy(c => c.myIndex).ToArray();
		}
		return sorted.ThenBy(c => c.hp).ThenBy(c => c.myIndex).ToArray();
	}
}
