using System;
using System.Collections.Generic;

/// <summary>
/// A skill: its cost, its target side and its effects, and how a damage effect hits.
/// </summary>
public class SkillStatus
{
	/// <summary>Every effect lands (a debugging switch of the battle scene).</summary>
	public static bool onHitRate100Percent;

	private const float CRITICAL_RATE = 1.5f;

	public string skillId;
	public string name;
	public string description;
	public SkillType skillType;
	public string prefabId;
	public string seId = string.Empty;
	public int needAp;
	public EffectTarget target;
	public EffectNumbers numbers;
	public SkillAttribute attribute;
	public List<AffectEffectProperty> affectEffect = new List<AffectEffectProperty>();
	public InvocationEffectParams invocationEffectParams;
	public PassiveEffectParams[] passiveEffectParams;

	private AffectEffectProperty FirstDamage
	{
		get { return affectEffect.Find(a => a.type == AffectEffect.Damage); }
	}

	public float hitRate
	{
		get { return (FirstDamage != null) ? FirstDamage.hitRate : 0; }
	}

	public int power
	{
		get { return (FirstDamage != null) ? FirstDamage.power : 0; }
	}

	/// <summary>
	/// The skills with a damage effect that the AP pays for, cheapest first.
	/// </summary>
	public static SkillStatus[] GetAvailableDamageSkill(SkillStatus[] skills, int ap)
	{
		List<SkillStatus> available = new List<SkillStatus>(Array.FindAll(skills, s => s.FirstDamage != null && s.needAp <= ap));
		available.Sort((a, b) => a.needAp.CompareTo(b.needAp));
		return available.ToArray();
	}

	/// <summary>
	/// Whether the target is on the side the skill aims at, seen from the attacker.
	/// </summary>
	public bool GetShouldBeChosenTarget(CharacterStateControl attacker, CharacterStateControl targetCharacter)
	{
		switch (target)
		{
		case EffectTarget.Enemy:
			return attacker.isEnemy != targetCharacter.isEnemy;
		case EffectTarget.Ally:
			return attacker.isEnemy == targetCharacter.isEnemy;
		}
		return attacker == targetCharacter;
	}

	public void OnAttackUseAttackerAp(CharacterStateControl attacker)
	{
		attacker.ap -= needAp;
	}

	/// <summary>
	/// One hit of a damage effect on the target: whether it lands, its damage and whether it is critical. The damage
	/// is the attack against the defence of its technique, times the power, the attribute tolerance (not for a basic
	/// attack), a critical and a completed power charge; with useRandom the hit and the critical are rolled and the
	/// damage varies by a tenth, without it every hit lands with its plain damage.
	/// </summary>
	public SkillResults OnAttack(int affectIndex, CharacterStateControl attacker, CharacterStateControl targetCharacter, bool isBasicAttack, bool useRandom)
	{
		AffectEffectProperty effect = affectEffect[affectIndex];
		SkillResults results = new SkillResults();
		results.targetCharacter = targetCharacter;
		if (targetCharacter.isDied)
		{
			results.onIgnoreTarget = true;
			results.onMissHit = true;
			return results;
		}
		results.onMissHit = useRandom && !onHitRate100Percent && BattleRandom.value >= effect.hitRate * attacker.hitRateCorrection;
		if (results.onMissHit)
		{
			return results;
		}
		results.onCrithicalHit = useRandom && BattleRandom.value < attacker.luck / 1000.0f;
		results.onWeakHit = isBasicAttack ? Strength.None : targetCharacter.tolerance.GetAttributeStrength(attribute);
		targetCharacter.lastHitStrength = results.onWeakHit;
		bool isPhysics = effect.techniqueType == TechniqueType.Physics;
		float attack = isPhysics ? attacker.attackPower : attacker.specialAttackPower;
		float defence = isPhysics ? targetCharacter.defencePower : targetCharacter.specialDefencePower;
		float damage = attack * effect.power / 100.0f * attack / (attack + defence);
		damage *= Tolerance.GetRate(results.onWeakHit);
		if (results.onCrithicalHit)
		{
			damage *= CRITICAL_RATE;
		}
		SufferStateProperty charge = attacker.currentSufferState.onPowerCharge;
		if (charge != null && charge.OnInvocationPowerChargeAttack)
		{
			damage *= 1.0f + charge.affectEffect.power / 100.0f;
		}
		if (useRandom)
		{
			damage *= BattleRandom.Range(0.9f, 1.1f);
		}
		results.attackPower = (results.onWeakHit == Strength.Invalid) ? 0 : Math.Max(1, (int)damage);
		targetCharacter.hp -= results.attackPower;
		return results;
	}
}

/// <summary>
/// What one hit did to one target.
/// </summary>
public class SkillResults
{
	public CharacterStateControl targetCharacter;
	public bool onIgnoreTarget;
	public bool onMissHit;
	public bool onCrithicalHit;
	public Strength onWeakHit;
	public int attackPower;
}
