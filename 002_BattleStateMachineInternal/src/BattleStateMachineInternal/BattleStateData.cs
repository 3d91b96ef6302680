/*
 * Holds the changing state of one battle as public fields that the rest of the battle reads and
 * writes directly. It also derives character counts and the fixed players-then-enemies order that
 * total indexes count in. The counts scan preloadEnemies, the enemy sets of every wave, while
 * GetTotalCharacters and the targeting and death checks use the current playerCharacters and
 * enemies arrays. SetOrderInSortedCharacter reads currentTurnNumber and currentActiveCharacter, so
 * those must be up to date before it runs. RemoveAllCachedObjects destroys the loaded models and
 * replaces the pools.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BattleStateMachineInternal
{
	/// <summary>
	/// The state of a battle under way: its characters, its counters and flags, and the effects and camera motions
	/// loaded for it.
	/// </summary>
	[Serializable]
	public class BattleStateData
	{
		/// <summary>
		/// Arrays start empty rather than null, so Length and the loops below work before anything
		/// is loaded.
		/// </summary>
		public CharacterStateControl[] playerCharacters = new CharacterStateControl[0];
		public CharacterStateControl[] enemies = new CharacterStateControl[0];
		/// <summary>
		/// One array of enemies per wave; null until loaded, which maxEnemiesLenght treats as no
		/// waves.
		/// </summary>
		public CharacterStateControl[][] preloadEnemies;
		public CharacterStateControl leaderCharacter;
		public UnityObjectPooler<SkillStatus> skillStatus = new UnityObjectPooler<SkillStatus>();
		public CharacterParamsPooler preloadEnemiesParams = new CharacterParamsPooler();

		public int currentWaveNumber;
		public int currentWaveNumberGUI;
		public int currentRoundNumber;
		public int currentTurnNumber;
		/// <summary>
		/// An index into the round's sorted character list; SetOrderInSortedCharacter numbers only
		/// the characters after it.
		/// </summary>
		public int currentActiveCharacter;
		/// <summary>
		/// An index into playerCharacters: the player whose target SetCurrentTargettingCharacter
		/// sets.
		/// </summary>
		public int currentSelectCharacter;
		public int lastAttackPlayerCharacterIndex;
		public int currentDroppedNormalItem;
		public int currentDroppedRareItem;
		public int currentGettedChip;
		public int currentGettedExp;
		public int currentHalfEffectDamageNumber;
		public int beforeConfirmDigiStoneNumber;
		public int continueCount;
		public float pauseBgmVolume;
		/// <summary>
		/// -1 sets every bit, so the mask covers all layers until it is replaced.
		/// </summary>
		public int characterColliderLayerMask = -1;

		public bool onSkillTrigger;
		public bool isShowHelp;
		public bool isShowRetireWindow;
		public bool isShowRevivalWindow;
		public bool isShowInitialIntroduction;
		public bool isShowMenuWindow;
		public bool isImpossibleShowMenu;
		public bool isPossibleTargetSelect = true;
		public bool isInvocationEffectPlaying;
		public bool isRunnedRevivalFunction;
		public bool[] isRoundStartApRevival = new bool[0];
		public bool[] isRoundStartHpRevival = new bool[0];
		public bool[] isRevivalReservedCharacter = new bool[0];
		public List<int> revivaledCharactersIndex = new List<int>();
		public List<FraudDataLog> fraudDataLogs = new List<FraudDataLog>();

		public Transform stageSpawnPoint;
		public List<Transform> spawnPoints = new List<Transform>();
		public CameraSwitcher2 winCameraMotionInternalResources;
		public TweenCameraTargetFunction commandSelectTweenTargetCamera;
		public UnityObjectPooler<CameraParams> skillManualCameraMotion = new UnityObjectPooler<CameraParams>();
		public CameraParams battleStartCameraMotion;
		public CameraParams battleStartPlayerInsertCameraMotion;
		public CameraParams battleStartEnemyInsertCameraMotion;
		public CameraParams bossBattleStartCameraMotion;
		public CameraParams battleFailedCameraMotion;
		public CameraParams playerWinnerCameraMotion;
		public CameraParams roundStartCameraMotion;
		public CameraParams enemyTurnCameraMotion;
		public CameraParams nextWaveCameraMotion;
		public CameraParams commandSelectCameraMotion;
		public CameraParams commandSelectPlayerCameraMotion;
		public CameraParams poisonHitCameraMotion;
		public CameraParams behavioralIncapacitationCameraMotion;
		public CameraParams revivalCharacterSimpleCameraMotion;
		public CameraParams revivalCharacterAllCameraMotion;
		public CameraParams continueCameraMotion;
		public CameraParams commandSelectCharacterViewCameraMotion;
		public CameraParams attackerPowerChargeCameraMotion;
		public CameraParams targetCounterReflectionCameraMotion;
		public CameraParams skillAttackDefaultCameraMotion;
		public CameraParams skillHitSimpleCameraMotion;
		public CameraParams skillHitAllCameraMotion;
		public CameraParams targetProtectCameraMotion;
		public CameraParams attackerDestructCameraMotion;
		public CameraParams attackerDrainCameraMotion;

		public HitEffectParams[] enemiesDeathEffect = new HitEffectParams[0];
		public HitEffectParams[] enemiesLastDeadEffect = new HitEffectParams[0];
		public HitEffectParams[] revivalEffect = new HitEffectParams[0];
		public HitEffectParams[] waveChangeHpRevivalEffect = new HitEffectParams[0];
		public HitEffectParams[] roundChangeApRevivalEffect = new HitEffectParams[0];
		/// <summary>The hit effects of the skills in this battle, by affect and strength, one copy for each character.</summary>
		public Dictionary<string, HitEffectParams[]> hitEffects = new Dictionary<string, HitEffectParams[]>();
		public HitEffectParams defaultHitEffect;
		public HitEffectParams destructEffect;
		public HitEffectParams drainEffect;
		public HitEffectParams powerChargeEffect;
		public AlwaysEffectParams[] droppingItemNormalEffect = new AlwaysEffectParams[0];
		public AlwaysEffectParams[] droppingItemRareEffect = new AlwaysEffectParams[0];
		public AlwaysEffectParams[] revivalReservedEffect = new AlwaysEffectParams[0];
		public AlwaysEffectParams[] insertCharacterEffect = new AlwaysEffectParams[0];
		public AlwaysEffectParams[] insertBossCharacterEffect = new AlwaysEffectParams[0];

		/// <summary>The most characters on the field at once: the players and the largest wave.</summary>
		public int maxCharacterLength
		{
			// For example, 3 players and waves of 3, 5 and 2 enemies give 3 + 5 = 8.
			get { return playerCharacters.Length + maxEnemiesLenght; }
		}

		/// <summary>The enemies of the largest wave.</summary>
		public int maxEnemiesLenght
		{
			get
			{
				// Starting at 0 makes a null preloadEnemies, or one with no waves, give 0.
				int max = 0;
				foreach (CharacterStateControl[] wave in preloadEnemies ?? new CharacterStateControl[0][])
				{
					max = Math.Max(max, wave.Length);
				}
				return max;
			}
		}

		public int maxPreloadCharacterLength
		{
			// Returns the same value as maxCharacterLength, so a new wave size changes all three
			// counts together.
			get { return maxCharacterLength; }
		}

		public int totalPreloadCharacterLength
		{
			get { return maxCharacterLength; }
		}

		/// <summary>The players, then the enemies of the wave: the fixed order that total indexes count in.</summary>
		public CharacterStateControl[] GetTotalCharacters()
		{
			// A new array on each call, so writing into it does not reach playerCharacters or
			// enemies; players fill indexes 0 to playerCharacters.Length - 1.
			CharacterStateControl[] total = new CharacterStateControl[playerCharacters.Length + enemies.Length];
			playerCharacters.CopyTo(total, 0);
			enemies.CopyTo(total, playerCharacters.Length);
			return total;
		}

		public int GetTotalCharacterIndex(CharacterStateControl character)
		{
			// Builds the whole list on each call, and gives -1 when the character is on neither
			// side. With 3 players, the second enemy of the wave gives 4.
			return Array.IndexOf(GetTotalCharacters(), character);
		}

		/// <summary>Whether every enemy (isEnemy) or every player is dead.</summary>
		public bool GetCharactersDeath(bool isEnemy)
		{
			// TrueForAll is true on an empty array, so a side with no characters counts as all
			// dead.
			return Array.TrueForAll(isEnemy ? enemies : playerCharacters, c => c.isDied);
		}

		/// <summary>Numbers the characters still to act this round, 1 next; the rest get -1.</summary>
		public void SetOrderInSortedCharacter(List<CharacterStateControl> sortedCharacters)
		{
			// Numbering starts at 1 and counts only characters that get a number, so the values
			// have no gaps.
			int order = 1;
			for (int i = 0; i < sortedCharacters.Count; i++)
			{
				// On turn 0 every living character waits; later only those after
				// currentActiveCharacter do. For example, on turn 2 with active index 1 and four
				// characters, the one at index 2 dead, the orders are -1, -1, -1, 1.
				bool isWaiting = (currentTurnNumber == 0 || i > currentActiveCharacter) && !sortedCharacters[i].isDied;
				sortedCharacters[i].skillOrder = isWaiting ? order++ : -1;
			}
		}

		/// <summary>The target chosen on a side, by its index there.</summary>
		public void SetCurrentTargettingCharacter(EffectTarget target, int index)
		{
			// Any target other than Enemy selects the player side.
			CharacterStateControl[] side = (target == EffectTarget.Enemy) ? enemies : playerCharacters;
			// A selection past the players' end gives null, so nothing is set.
			CharacterStateControl current = (currentSelectCharacter < playerCharacters.Length) ? playerCharacters[currentSelectCharacter] : null;
			// An index past the side's end is ignored rather than thrown on.
			if (current != null && index < side.Length)
			{
				current.targetCharacter = side[index];
			}
		}

		/// <summary>Destroys the loaded models, effects and camera motions and forgets them.</summary>
		public void RemoveAllCachedObjects()
		{
			// FindObjectsOfType finds every active CharacterParams in the scene, not only those
			// held by these pools; Destroy removes them at the end of the frame.
			foreach (MonoBehaviour cached in UnityEngine.Object.FindObjectsOfType<CharacterParams>())
			{
				UnityEngine.Object.Destroy(cached.gameObject);
			}
			// The new pools drop every reference to the destroyed objects, so lookups give null
			// until loading fills the pools again.
			skillManualCameraMotion = new UnityObjectPooler<CameraParams>();
			preloadEnemiesParams = new CharacterParamsPooler();
			spawnPoints.Clear();
		}
	}
}
