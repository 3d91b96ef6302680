/// <summary>
/// The side a skill aims at, seen from its user.
/// </summary>
public enum EffectTarget
{
	Enemy,
	Ally,
	Attacker,
}

/// <summary>
/// One target, or the whole side.
/// </summary>
public enum EffectNumbers
{
	Simple,
	All,
}

public enum AffectEffect
{
	Damage,
	AttackUp,
	AttackDown,
	SpAttackUp,
	SpAttackDown,
	DefenceUp,
	DefenceDown,
	SpDefenceUp,
	SpDefenceDown,
	PowerCharge,
	Protect,
	Destruct,
	Poison,
	Counter,
	Reflection,
	Confusion,
	CorrectionUpReset,
	CorrectionDownReset,
	HateUp,
	HateDown,
	HitRateUp,
	HitRateDown,
	HpRevival,
	InstantDeath,
	Paralysis,
	Stun,
	SufferStatusClear,
	SpeedDown,
	SpeedUp,
	Sleep,
	SkillLock,
	SatisfactionRateDown,
	SatisfactionRateUp,
	AddAttack,
}

/// <summary>
/// Which powers a damage effect uses: attack against defence, or special attack against special defence.
/// </summary>
public enum TechniqueType
{
	Physics,
	Special,
}

/// <summary>
/// A character's resistance: Strong halves, Weak doubles, Invalid cancels.
/// </summary>
public enum Strength
{
	None,
	Strong,
	Weak,
	Invalid,
}

public enum CharacterAnimationType
{
	idle,
	attacks,
	hit,
	dead,
	revival,
}

public enum AlwaysEffectState
{
	In,
	Always,
	Out,
}

public enum TCPMessageType
{
	Attack,
}

/// <summary>
/// A basic attack, a special move with its own cut-in, or a skill inherited from another monster.
/// </summary>
public enum SkillType
{
	Attack,
	Deathblow,
	InheritanceTechnique,
}

/// <summary>
/// The attribute of a skill, matching the colours of a Tolerance.
/// </summary>
public enum SkillAttribute
{
	None,
	Red,
	Blue,
	Yellow,
	Green,
	White,
	Black,
}

public enum EvolutionStep
{
	BabyPhase1,
	BabyPhase2,
	GrowthPhase,
	MaturationPhase,
	PerfectPhase,
	UltimatePhase,
	AmorPhase1,
	AmorPhase2,
}

public enum Species
{
	Null,
	Illusion,
	Flame,
	Glacier,
	Electromagnetic,
	Earth,
	Light,
	Abyss,
}
