/*
 * Defines the battle's action timings and the screen's sizes and timings as serializable classes
 * whose field initializers give the defaults, and shares one instance of each through
 * BattleActionProperties.
 */
using System;
using UnityEngine;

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
	/// The battle screen's sizes and timings, in seconds.
	/// </summary>
	[Serializable]
	public class BattleStateMachine_UIProperty
	{
		public int hitIconLengthTime = 3;
		/// <summary>
		/// Vector3.one leaves these objects at their unscaled size.
		/// </summary>
		public Vector3 hitIconLocalScale = Vector3.one;
		public Vector3 hudObjectLocalScale = Vector3.one;
		public Vector3 manualSelectTargetObjectLocalScale = Vector3.one;
		public float onPoisonScalingSizeHitIcon = 1.5f;
		public float droppingItemMoveDuration = 0.5f;
		public float droppingItemUIActionDuration = 1.2f;
		public iTween.EaseType droppingItemMoveEaseType = iTween.EaseType.easeOutQuad;
		public float showInitialIntroductionDialogWaitSecond = 1.0f;
		public float afterHideInitialIntroductionDialogWaitSecond = 0.5f;
	}

	/// <summary>
	/// The battle's properties, the same for every battle.
	/// </summary>
	public static class BattleActionProperties
	{
		/// <summary>
		/// Created once when the class is first used; every caller of GetProperties gets this same
		/// object, so a change made through one caller is seen by all.
		/// </summary>
		private static readonly BattleStateMachineProperty properties = new BattleStateMachineProperty();
		private static readonly BattleStateMachine_UIProperty uiProperties = new BattleStateMachine_UIProperty();

		public static BattleStateMachineProperty GetProperties()
		{
			return properties;
		}

		/// <summary>
		/// Follows the same shared-instance rule as GetProperties.
		/// </summary>
		public static BattleStateMachine_UIProperty GetUIProperties()
		{
			return uiProperties;
		}
	}
}
