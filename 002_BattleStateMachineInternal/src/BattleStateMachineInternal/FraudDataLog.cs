namespace BattleStateMachineInternal
{
	public enum FraudDataType
	{
		OverflowMaxHp,
		OverflowMaxSpeed,
		OverflowMaxStatus,
		MaximumAttackerDamage,
		MinimumTargetDamage,
	}

	/// <summary>
	/// A value that the battle found out of bounds: its kind, the character and the damage.
	/// </summary>
	public class FraudDataLog
	{
		public readonly FraudDataType dataType;
		public readonly string characterName;
		public readonly int hp;
		public readonly int speed;
		public readonly int damage;

		public FraudDataLog(FraudDataType dataType, CharacterStateControl character) : this(dataType, character, 0)
		{
		}

		public FraudDataLog(FraudDataType dataType, CharacterStateControl character, int damage)
		{
			this.dataType = dataType;
			characterName = character.name;
			hp = character.hp;
			speed = character.speed;
			this.damage = damage;
		}
	}
}
