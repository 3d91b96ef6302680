using System;

/// <summary>
/// A state that an effect left on a character, and how long it lasts.
/// </summary>
public class SufferStateProperty
{
	/// <summary>The states, named as the effects that set them.</summary>
	public enum SufferType
	{
		Poison,
		Confusion,
		Paralysis,
		Sleep,
		Stun,
		SkillLock,
		PowerCharge,
		Protect,
		Counter,
		Reflection,
		AttackUp,
		AttackDown,
		DefenceUp,
		DefenceDown,
		SpAttackUp,
		SpAttackDown,
		SpDefenceUp,
		SpDefenceDown,
		SpeedUp,
		SpeedDown,
		HitRateUp,
		HitRateDown,
		SatisfactionRateUp,
		SatisfactionRateDown,
	}

	public readonly SufferType type;

	/// <summary>Rounds left; it ends when this falls below zero.</summary>
	public int turnCount;

	public readonly AffectEffectProperty affectEffect;

	public SufferStateProperty(AffectEffectProperty affectEffect)
	{
		this.affectEffect = affectEffect;
		type = (SufferType)Enum.Parse(typeof(SufferType), affectEffect.type.ToString());
		turnCount = affectEffect.turnCount;
	}

	/// <summary>
	/// A power charge holds its user for its rounds; in the round it is due, the user attacks with the charge.
	/// </summary>
	public bool OnInvocationPowerChargeAttack
	{
		get { return turnCount == 0; }
	}

	/// <summary>Whether paralysis or confusion takes hold this turn.</summary>
	public bool GetOccurrenceFreeze()
	{
		return BattleRandom.value < affectEffect.occurrenceRate;
	}

	/// <summary>The damage that a counter or a reflection sends back.</summary>
	public int GetReflectDamage(int damage)
	{
		return damage * affectEffect.power / 100;
	}

	/// <summary>Whether a hit wakes the sleeper; without a hit it sleeps on.</summary>
	public bool GetSleepGetupOccurrence(bool isHit)
	{
		return isHit && BattleRandom.value < affectEffect.occurrenceRate;
	}
}
