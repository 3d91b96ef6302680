/// <summary>
/// One effect of a skill: what it does, to how many targets, how often it lands and how strong it is.
/// </summary>
public class AffectEffectProperty
{
	public enum PowerType
	{
		ByPower,
		ByPercent,
	}

	public AffectEffect type;
	public EffectNumbers effectNumbers;
	public TechniqueType techniqueType;
	public int hitNumber = 1;
	public float hitRate = 1.0f;

	/// <summary>
	/// Damage: the power of each hit. Poison: the share of max HP lost each round, in percent. Counter and
	/// reflection: the share of the damage sent back, in percent. Power charge: the rise of the next attack, in percent.
	/// </summary>
	public int power;

	public bool useDrain;
	public float revivalPercent;
	public PowerType powerType;
	public int revivalPower;
	public int upPower;
	public int downPower;

	/// <summary>How many rounds a state that the effect sets lasts.</summary>
	public int turnCount = 1;

	/// <summary>Paralysis and confusion: the chance of acting wrongly. Sleep: the chance of waking when hit.</summary>
	public float occurrenceRate = 0.5f;

	public float clearPoisonIncidenceRate;
	public float clearConfusionIncidenceRate;
	public float clearParalysisIncidenceRate;
	public float clearSleepIncidenceRate;
	public float clearStunIncidenceRate;
	public float clearSkillLockIncidenceRate;

	/// <summary>The threat the effect adds to its user for each target.</summary>
	public int hate = 10;

	public int GetHate()
	{
		return hate;
	}

	/// <summary>
	/// Whether the effect lands on the target: its hit rate, raised or lowered by the user's hit rate states, and for
	/// an ailment by the target's tolerance. isForceHit lands it whatever the rate.
	/// </summary>
	public bool OnHit(CharacterStateControl attacker, CharacterStateControl target, bool isForceHit)
	{
		Strength strength = target.tolerance.GetAffectEffectStrength(type);
		if (Tolerance.OnInfluenceToleranceAffectEffect(type) && strength == Strength.Invalid)
		{
			return false;
		}
		if (isForceHit || SkillStatus.onHitRate100Percent)
		{
			return true;
		}
		float rate = hitRate * attacker.hitRateCorrection;
		if (Tolerance.OnInfluenceToleranceAffectEffect(type))
		{
			rate *= Tolerance.GetRate(strength);
		}
		return BattleRandom.value < rate;
	}
}
