/// <summary>
/// A character's resistances: to the seven attributes and to the ailments and instant death.
/// </summary>
public class Tolerance
{
	public Strength none;
	public Strength red;
	public Strength blue;
	public Strength yellow;
	public Strength green;
	public Strength white;
	public Strength black;
	public Strength poison;
	public Strength confusion;
	public Strength paralysis;
	public Strength sleep;
	public Strength stun;
	public Strength skillLock;
	public Strength instantDeath;

	/// <summary>
	/// Whether the effect is one that a tolerance resists: an ailment or instant death.
	/// </summary>
	public static bool OnInfluenceToleranceAffectEffect(AffectEffect affectEffect)
	{
		switch (affectEffect)
		{
		case AffectEffect.Poison:
		case AffectEffect.Confusion:
		case AffectEffect.Paralysis:
		case AffectEffect.Sleep:
		case AffectEffect.Stun:
		case AffectEffect.SkillLock:
		case AffectEffect.InstantDeath:
			return true;
		}
		return false;
	}

	public Strength GetAffectEffectStrength(AffectEffect affectEffect)
	{
		switch (affectEffect)
		{
		case AffectEffect.Poison:
			return poison;
		case AffectEffect.Confusion:
			return confusion;
		case AffectEffect.Paralysis:
			return paralysis;
		case AffectEffect.Sleep:
			return sleep;
		case AffectEffect.Stun:
			return stun;
		case AffectEffect.SkillLock:
			return skillLock;
		case AffectEffect.InstantDeath:
			return instantDeath;
		}
		return Strength.None;
	}

	public Strength GetAttributeStrength(SkillAttribute attribute)
	{
		switch (attribute)
		{
		case SkillAttribute.Red:
			return red;
		case SkillAttribute.Blue:
			return blue;
		case SkillAttribute.Yellow:
			return yellow;
		case SkillAttribute.Green:
			return green;
		case SkillAttribute.White:
			return white;
		case SkillAttribute.Black:
			return black;
		}
		return none;
	}

	/// <summary>
	/// How much of an effect gets through: Strong halves, Weak doubles, Invalid cancels.
	/// </summary>
	public static float GetRate(Strength strength)
	{
		switch (strength)
		{
		case Strength.Strong:
			return 0.5f;
		case Strength.Weak:
			return 2.0f;
		case Strength.Invalid:
			return 0.0f;
		}
		return 1.0f;
	}
}

/// <summary>
/// A monster's growth talents, one grade a stat.
/// </summary>
public class Talent
{
	public int hp;
	public int attack;
	public int defence;
	public int specialAttack;
	public int specialDefence;
	public int speed;
}
