using System;

namespace BattleStateMachineInternal
{
	/// <summary>
	/// The timings of the battle's actions, in seconds.
	/// </summary>
	[Serializable]
	public class BattleStateMachineProperty
	{
		public float freezeActionWaitSecond = 1.0f;
		public float multiHitIntervalWaitSecond = 0.6f;
		public float skillAfterWaitSecond = 0.4f;
		public float attackerCharacterDrainActionWaitSecond = 0.6f;
		public float targetCounterReflectionActionWaitSecond = 0.6f;
		public float destructCharacterDeathActionWaitSecond = 0.8f;
		public float roundStartActionWaitSecond = 0.5f;
		public float battleStartActionWaitSecond = 1.0f;
		public float resultActionWaitSecond = 1.5f;
	}

	/// <summary>
	/// The battle's properties, the same for every battle.
	/// </summary>
	public static class BattleActionProperties
	{
		private static readonly BattleStateMachineProperty properties = new BattleStateMachineProperty();

		public static BattleStateMachineProperty GetProperties()
		{
			return properties;
		}
	}
}
