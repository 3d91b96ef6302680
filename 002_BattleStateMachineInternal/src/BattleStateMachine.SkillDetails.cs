/*
 * Plays out one character's chosen skill as a coroutine, one affect effect at a time. It gathers
 * the targets, redirects Damage and Poison to a Protect holder, and picks a camera. It then
 * resolves the effect by type: multi-hit damage with counter, reflection and drain; self-destruct;
 * power charge; tolerance-checked ailments and instant death; and other buffs, heals and clears.
 * Each effect shows hit icons and plays hit animations before the next one starts. A first effect
 * that misses every target cancels the rest, and the final yielded bool reports whether any
 * critical hit landed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityExtension;
using BattleStateMachineInternal;

/// <summary>
/// ターン制バトルのシステムを担当するクラスです
/// </summary>
public partial class BattleStateMachine : MonoBehaviour
{

	/// <summary>
	/// The effects run in list order on the shared targetStatus list. Every StartCoroutine call is
	/// awaited, so the animations, item drops and camera moves of one effect finish before the next
	/// effect begins.
	/// </summary>
	private IEnumerator SkillDetailsFunction(CharacterStateControl currentCharacter)
	{
		// The chosen target always sits at index 0, so single-target effects (targetLength 1) hit
		// only it.
		List<CharacterStateControl> targetStatus = new List<CharacterStateControl>();
		targetStatus.Add(currentCharacter.targetCharacter);
		// The side is taken from the target's isEnemy flag, so an ally-targeting skill gathers the
		// player's characters and an enemy-targeting skill gathers the enemies.
		CharacterStateControl[] setCharacters = battleStateData.playerCharacters;
		if (currentCharacter.targetCharacter.isEnemy)
		{
			setCharacters = battleStateData.enemies;
		}
		for (int i = 0; i < setCharacters.Length; i++)
		{
			// myIndex is compared with positions in the side's array, so the main target is not
			// added twice, and dead members are left out.
			if (i != currentCharacter.targetCharacter.myIndex &&
					!setCharacters[i].isDied)
			{
				targetStatus.Add(setCharacters[i]);
			}
		}
		ShowAllCharactersAction(targetStatus.ToArray());
		PlayIdleAnimationActiveCharacterAction(targetStatus.ToArray());
		// Set when any damage hit is critical, and returned as the coroutine's last yielded value.
		bool ApRevival = false;
		SkillStatus status = currentCharacter.currentSkillStatus;
		// Cleared only at the end of effect 0 when every slot missed. The check at the top of the
		// loop then stops all later effects.
		bool firstAttackHit = true;
		List<Vector3> hitIconPosition = new List<Vector3>();
		List<bool> isCrithical = new List<bool>();
		List<Strength> isWeak = new List<Strength>();
		List<bool> isMiss = new List<bool>();
		List<int> damage = new List<int>();
		ApplyHideHitIcon();
		bool resetted = false;
		// onMissHit and the icon lists are rebuilt per effect, while hitIconPosition, damage,
		// isMiss and isWeak are reused and cleared below.
		for (int currentSkillDetails = 0; 
			currentSkillDetails < status.affectEffect.Count; currentSkillDetails++)
		{
			System.Action SEStopFunction = null;
			var isTargetsStatus = targetStatus.ToArray();
			AffectEffectProperty currentSuffer = status.affectEffect[currentSkillDetails];
			// The array is sized to the whole target list; only the first targetLength slots are
			// set by an effect.
			var onMissHit = new bool[isTargetsStatus.Length];
			int hate = 0;
			CameraParams currentTargetCamera;
			if (currentSuffer.effectNumbers == EffectNumbers.All)
			{
				currentTargetCamera = battleStateData.skillHitAllCameraMotion;
			}
			else
			{
				currentTargetCamera = battleStateData.skillHitSimpleCameraMotion;
			}
			CharacterStateControl currentTargetPosition = currentCharacter.targetCharacter;
			bool onProtect = false;
			// Only Damage and Poison can be redirected. Any living or dead target in the list that
			// holds Protect makes the effect land on a protector.
			if (currentSuffer.type == AffectEffect.Damage ||
				currentSuffer.type == AffectEffect.Poison)
			{
				List<CharacterStateControl> haveProtectCharacters = new List<CharacterStateControl>();
				for (int i = 0; i < targetStatus.Count; i++)
				{
					if (targetStatus[i].currentSufferState.
						FindSufferState(SufferStateProperty.SufferType.Protect))
					{
						haveProtectCharacters.Add(targetStatus[i]);
					}
				}
				if (haveProtectCharacters.Count > 0)
				{
					onProtect = true;
					// The first entry of the SortedHpSpeed result becomes the protector. Every
					// slot is filled with it, so both single and all-target effects hit only that
					// one character.
					var haveProtectCharacterSorted = 
						CharacterStateControl.SortedHpSpeed(haveProtectCharacters.ToArray());
					haveProtectCharacters.Clear();
					for (int i = 0; i < isTargetsStatus.Length; i++)
					{
						haveProtectCharacters.Add(haveProtectCharacterSorted[0]);
					}
					isTargetsStatus = haveProtectCharacters.ToArray();
					currentTargetCamera = battleStateData.targetProtectCameraMotion;
				}
			}
			hitIconPosition.Clear();
			damage.Clear();
			isMiss.Clear();
			isWeak.Clear();
			// length counts the icons to show, and exitHit counts targets found dead after a hit.
			int length = 0;
			int exitHit = 0;
			int targetLength;
			if (status.affectEffect[currentSkillDetails].effectNumbers == EffectNumbers.All)
				targetLength = isTargetsStatus.Length;
			else
				targetLength = 1;
			// This test sits after the per-effect setup, so the second effect breaks out here once
			// the first effect missed everything.
			if (!firstAttackHit)
				break;
			// If every slot in range is already dead, the effect is skipped by continue. No hate,
			// wait or firstAttackHit update happens for it.
			int deadCharactersCount = 0;
			bool isAllTargetDead = false;
			for (int i = 0; i < targetLength; i++)
			{
				if (isTargetsStatus[i].isDied)
					deadCharactersCount++;
			}
			if (deadCharactersCount == targetLength)
				isAllTargetDead = true;
			if (isAllTargetDead)
				continue;
			MotionResetAliveCharacterActionVoid(isTargetsStatus);
			// The attacker's motion is reset only before the first effect that actually runs.
			if (!resetted)
			{
				MotionResetAliveCharacterActionVoid(new CharacterStateControl[] { currentCharacter });
				resetted = true;
			}
			// Waits one frame after the motion reset before the camera starts.
			yield return null;
			var cameraMotion = currentTargetCamera;
			PlayCameraMotionAction(cameraMotion, currentTargetPosition, hideCharacter);
			// When the attacker is itself a target, its GameObject is switched on and set idle so
			// it can be shown being hit.
			if (currentCharacter.Contains(isTargetsStatus))
			{
				currentCharacter.CharacterParams.gameObject.SetActive(true);
				PlayIdleAnimationCharactersAction(new CharacterStateControl[] { currentCharacter });
			}
			HideCharacterHUDFunction();
			// Passive effects play once, before the first effect in the list.
			if (currentSkillDetails == 0)
			{
				yield return StartCoroutine(PlayPassiveEffectAction(currentCharacter,
					isTargetsStatus, targetLength, status, currentSuffer));
			}
			// isSelectSkill above zero means a selected skill rather than a plain attack. Only
			// then does the effect's hate build up, for example a GetHate of 10 on 3 targets adds
			// 30.
			bool isAttack = true;
			if (currentCharacter.isSelectSkill > 0)
				isAttack = false;
			if (!isAttack)
			{
				for (int i = 0; i < targetLength; i++)
				{
					hate += status.affectEffect[currentSkillDetails].GetHate();
				}
			}
			if (currentSuffer.type == AffectEffect.Damage)
			{
				int TotalDamage = 0;
				// One row of per-hit counter or reflection damage for each slot whose state
				// matches the technique: Counter for Physics, Reflection for Special.
				var TotalCounterReflectionDamage = new List<int[]>();
				// Holds whichever of Counter or Reflection was recorded last and picks the icon
				// type for the return damage.
				var counterReflectionAffectType = AffectEffect.Counter;
				List<CharacterStateControl> currentDeathCharacters = new List<CharacterStateControl>();
				bool isAllTargetDeath = false;
				for (int i = 0; i < targetLength; i++)
				{
					bool add = false;
					switch (currentSuffer.techniqueType)
					{
						case TechniqueType.Physics:
							if (isTargetsStatus[i].currentSufferState.
								FindSufferState(SufferStateProperty.SufferType.Counter))
							{
								add = true;
							}
							break;
						case TechniqueType.Special:
							if (isTargetsStatus[i].currentSufferState.
								FindSufferState(SufferStateProperty.SufferType.Reflection))
							{
								add = true;
							}
							break;
					}
					if (add)
					{
						TotalCounterReflectionDamage.Add(new int[currentSuffer.hitNumber]);
					}
				}
				// Stays true only if every OnAttack result on every hit missed. It is used after
				// the hits to force all slots to read as missed.
				bool isAllMiss = true;
				for (int hitNumber = 0;
					 hitNumber < currentSuffer.hitNumber; hitNumber++)
				{
					List<SkillResults> skillResults = new List<SkillResults>();
					hitIconPosition.Clear();
					isCrithical.Clear();
					isWeak.Clear();
					damage.Clear();
					isMiss.Clear();
					length = 0;
					exitHit = 0;
					int counterReflectionCount = 0;
					for (int i = 0; i < targetLength; i++)
					{
						// OnAttack resolves one hit on one slot. The random flag from
						// hierarchyData is passed through, and the result feeds both the state
						// changes and the icon data.
						var atp = status.OnAttack(currentSkillDetails, currentCharacter, isTargetsStatus[i], isAttack, hierarchyData.onEnableRandomValue);
						skillResults.Add(atp);
						onMissHit[i] = atp.onMissHit;
						if (!onMissHit[i])
						{
							isAllMiss = false;
						}
						// Death is checked after this hit is applied, so targets killed now and
						// targets already dead both count toward exitHit, even if the result is
						// ignored.
						if (isTargetsStatus[i].isDied)
						{
							exitHit++;
						}
						// Ignored results add no damage, no icon, no counter entry and no death
						// record.
						if (atp.onIgnoreTarget)
						{
							continue;
						}
						// A critical on a non-attack skill adds 20 extra hate, and any critical
						// sets ApRevival.
						if (atp.onCrithicalHit)
						{
							if (!isAttack)
							{
								hate += 20;
							}
							ApRevival = true;
						}
						// The sum of every counted hit on every target is the base for the drain
						// heal below.
						TotalDamage += atp.attackPower;
						// A sleeping target records no counter or reflection damage for this hit.
						// counterReflectionCount advances one row per recording slot.
						if (!isTargetsStatus[i].currentSufferState.
							FindSufferState(SufferStateProperty.SufferType.Sleep))
						{
							switch (currentSuffer.techniqueType)
							{
								case TechniqueType.Physics:
									if (isTargetsStatus[i].currentSufferState.
										FindSufferState(SufferStateProperty.SufferType.Counter))
									{
										// A target that is dead after the hit stores -1. Rows
										// holding -1 are removed after the hit loop, so a target
										// that died deals no return damage.
										TotalCounterReflectionDamage[counterReflectionCount][hitNumber] = 
											isTargetsStatus[i].isDied ? -1 :
											isTargetsStatus[i].currentSufferState.
											onCounter.GetReflectDamage(atp.attackPower);
										counterReflectionAffectType = AffectEffect.Counter;
										counterReflectionCount++;
									}
									break;
								case TechniqueType.Special:
									if (isTargetsStatus[i].currentSufferState.
										FindSufferState(SufferStateProperty.SufferType.Reflection))
									{
										TotalCounterReflectionDamage[counterReflectionCount][hitNumber] =
											isTargetsStatus[i].isDied ? -1 :
											isTargetsStatus[i].currentSufferState.
											onReflection.GetReflectDamage(atp.attackPower);
										counterReflectionAffectType = AffectEffect.Reflection;
										counterReflectionCount++;
									}
									break;
							}
						}
						// Each counted hit's attackPower is passed to both checks, once with the
						// attacker and once with the target.
						FraudCheckMaximumAttackerDamage(atp.attackPower, currentCharacter);
						FraudCheckMinimumTargetDamage(atp.attackPower, isTargetsStatus[i]);
						// Weak hits on enemies are counted in
						// battleStateData.currentHalfEffectDamageNumber.
						if (atp.onWeakHit == Strength.Weak &&
							isTargetsStatus[i].isEnemy)
						{
							battleStateData.currentHalfEffectDamageNumber++;
						}
						length++;
						if (isTargetsStatus[i].isDied)
						{
							// Deaths are collected without duplicates across all hits of this
							// effect.
							if (!currentDeathCharacters.Contains(isTargetsStatus[i]))
							{
								currentDeathCharacters.Add(isTargetsStatus[i]);
							}
						}
					}
					// Runs after every hit with all deaths collected so far in this effect.
					AfterEnemyDeadFunction(currentDeathCharacters.ToArray());
					// When every slot is dead after this hit, the remaining hits are skipped by
					// the break below.
					if (exitHit == targetLength)
					{
						isAllTargetDeath = true;
					}
					if (length > 0)
					{
						length = 0;
						// Without Protect, each non-ignored slot gets its own icon with its own
						// damage, critical, weakness and miss flag.
						if (!onProtect)
						{
							for (int i = 0; i < targetLength; i++)
							{
								if (skillResults[i].onIgnoreTarget)
								{
									continue;
								}
								hitIconPosition.Add(GetCharacterCenterPosition2DFunction(skillResults[i].targetCharacter));
								isCrithical.Add(skillResults[i].onCrithicalHit);
								isWeak.Add(skillResults[i].onWeakHit);
								damage.Add(skillResults[i].attackPower);
								isMiss.Add(skillResults[i].onMissHit);
								length++;
							}
						}
						else
						{
							// Under Protect all slots are the same character, so their results
							// merge into one icon. Critical and miss show only when every one of
							// the targetLength slots had them, so a single ignored slot turns both
							// off. Damage is the sum, for example 3 slots of 40 show 120.
							int crithicals = 0, misses = 0, totalDamages = 0;
							length = 1;
							for (int i = 0; i < targetLength; i++)
							{
								if (skillResults[i].onIgnoreTarget)
								{
									continue;
								}
								if (skillResults[i].onCrithicalHit)
								{
									crithicals++;
								}
								totalDamages += skillResults[i].attackPower;
								if (skillResults[i].onMissHit)
								{
									misses++;
								}
							}
							// Position and weakness come from the first result, which is the
							// protector.
							hitIconPosition.Add(GetCharacterCenterPosition2DFunction(skillResults[0].targetCharacter));
							isWeak.Add(skillResults[0].onWeakHit);
							if (crithicals == targetLength)
							{
								isCrithical.Add(true);
							}
							else
							{
								isCrithical.Add(false);
							}
							if (misses == targetLength)
							{
								isMiss.Add(true);
							}
							else
							{
								isMiss.Add(false);
							}
							damage.Add(totalDamages);
						}
						ApplyShowHitIcon(status, length, hitIconPosition.ToArray(),
							isMiss.ToArray(), isCrithical.ToArray(), isWeak.ToArray(), damage.ToArray());
						// Shake is skipped when IsLastBattleAndAllDeath returns true.
						if (cameraMotion != null && !IsLastBattleAndAllDeath())
						{ 
							cameraMotion.PlayCameraShake();
						}
					}
					// The multi-hit wait is split evenly, for example 1.0 second over 4 hits gives
					// 0.25 seconds per hit. A hit that kills all targets gets the full wait
					// instead.
					float interval = _property.multiHitIntervalWaitSecond / currentSuffer.hitNumber;
					if (isAllTargetDeath)
					{
						interval = _property.multiHitIntervalWaitSecond;
					}
					yield return StartCoroutine(PlayHitAnimationAction(currentSuffer.effectNumbers, targetLength,
						isTargetsStatus, currentSuffer.type, interval, onMissHit, currentSuffer, true));
					if (isAllTargetDeath)
					{
						break;
					}
				}
				if (cameraMotion != null)
				{
					if (!IsLastBattleAndAllDeath())
					{
						cameraMotion.StopCameraShake();
					}
				}
				// Removes every row that holds -1 in any hit, and steps i back so the row that
				// moves into its place is not skipped.
				for (int i = 0; i < TotalCounterReflectionDamage.Count; i++)
				{
					for (int l = 0; l < TotalCounterReflectionDamage[i].Length; l++)
					{
						if (TotalCounterReflectionDamage[i][l] == -1)
						{
							TotalCounterReflectionDamage.RemoveAt(i);
							i--;
							break;
						}
					}
				}
				// The item-drop coroutine's final Current, if it is a System.Action, is kept in
				// SEStopFunction and called after the effect's closing wait.
				IEnumerator enemiesItemDrop = EnemiesItemDroppingFunction(currentDeathCharacters.ToArray());
				yield return StartCoroutine(enemiesItemDrop);
				SEStopFunction = enemiesItemDrop.Current as System.Action;
				// Drain heals the attacker by the floor of total damage times revivalPercent, only
				// while the attacker is alive. For example 250 total damage at 0.3 heals 75.
				if (currentSuffer.useDrain)
				{
					if (!currentCharacter.isDied)
					{
						yield return StartCoroutine(
							WaitForCertainPeriodTimeAction(_property.skillAfterWaitSecond));
						HideDeadCharactersAction(battleStateData.GetTotalCharacters());
						StopCameraMotionAction(cameraMotion);
						cameraMotion = battleStateData.attackerDrainCameraMotion;
						PlayCameraMotionAction(cameraMotion,
							currentCharacter, null);
						TotalDamage = Mathf.FloorToInt(TotalDamage * currentSuffer.revivalPercent);
						currentCharacter.hp += TotalDamage;
						ApplyShowHitIcon(currentSuffer.type,
							GetCharacterCenterPosition2DFunction(currentCharacter), false, TotalDamage, true);
						yield return StartCoroutine(PlayHitAnimationAction(currentCharacter,
							battleStateData.drainEffect, _property.attackerCharacterDrainActionWaitSecond,
							false, CharacterAnimationType.revival, false));
					}
				}
				// A hit, not a miss, on a living sleeping target in the last hit may wake it.
				// GetSleepGetupOccurrence(true) decides, and Sleep is removed on success.
				for (int i = 0; i < targetLength; i++)
				{
					if (!isTargetsStatus[i].isDied && 
						isTargetsStatus[i].currentSufferState.
						FindSufferState(SufferStateProperty.SufferType.Sleep) &&
						!onMissHit[i])
					{
						if (isTargetsStatus[i].currentSufferState.
						onSleep.GetSleepGetupOccurrence(true)) {
							isTargetsStatus[i].currentSufferState.
								RemoveSufferState(SufferStateProperty.SufferType.Sleep);
						}
					}
				}
				// Return damage is applied only if some row survived the -1 filter and the
				// attacker still lives.
				if (TotalCounterReflectionDamage.Count > 0 && 
					!currentCharacter.isDied)
				{
					yield return StartCoroutine(WaitForCertainPeriodTimeAction(
						_property.skillAfterWaitSecond));
					StopCameraMotionAction(cameraMotion);
					cameraMotion = battleStateData.targetCounterReflectionCameraMotion;
					PlayCameraMotionAction(cameraMotion, currentCharacter, null);
					// Rows are summed per hit index, for example rows [10,12] and [5,0] give
					// [15,12]. Each sum is then applied as its own hit, and the total counter wait
					// is split evenly across them.
					var isDamage = new int[currentSuffer.hitNumber];
					for (int i = 0; i < TotalCounterReflectionDamage.Count; i++)
					{
						for (int ii = 0; ii < TotalCounterReflectionDamage[i].Length; ii++)
						{
							isDamage[ii] += TotalCounterReflectionDamage[i][ii];
						}
					}
					for (int i = 0; i < isDamage.Length; i++)
					{
						currentCharacter.hp -= isDamage[i];
						ApplyShowHitIcon(counterReflectionAffectType, 
							GetCharacterCenterPosition2DFunction(currentCharacter), false, isDamage[i], false);
						yield return StartCoroutine(PlayHitAnimationAction(currentCharacter,
							battleStateData.defaultHitEffect, 
							_property.targetCounterReflectionActionWaitSecond / isDamage.Length,
							false, CharacterAnimationType.hit, true));
					}
					// An attacker killed by counter or reflection gets the same item-drop handling
					// as a defeated target.
					if (currentCharacter.isDied)
					{
						enemiesItemDrop = EnemiesItemDroppingFunction(
							new CharacterStateControl[] { currentCharacter });
						yield return StartCoroutine(enemiesItemDrop);
						SEStopFunction = enemiesItemDrop.Current as System.Action;
					}
				}
				// When every hit missed, all slots become misses so the firstAttackHit check
				// treats the effect as a full miss. Otherwise onMissHit keeps the last hit's
				// flags.
				if (isAllMiss)
				{
					for (int i = 0; i < targetLength; i++)
					{
						onMissHit[i] = true;
					}
				}
			} 
			else if (currentSuffer.type == AffectEffect.Destruct)
			{
				// The attacker dies first with its own camera, effect and item drop. The camera
				// then returns to the original target before the blast is resolved.
				StopCameraMotionAction(cameraMotion);
				cameraMotion = battleStateData.attackerDestructCameraMotion;
				PlayCameraMotionAction(cameraMotion, currentCharacter, null);
				HideCharacterHUDFunction();
				currentCharacter.Kill();
				AfterEnemyDeadFunction(new CharacterStateControl[] { currentCharacter });
				yield return StartCoroutine(PlayHitAnimationAction(currentCharacter, 
					battleStateData.destructEffect, _property.destructCharacterDeathActionWaitSecond, 
					false, CharacterAnimationType.dead, false));
				IEnumerator enemiesItemDrop =
					EnemiesItemDroppingFunction(new CharacterStateControl[] { currentCharacter });
				yield return StartCoroutine(enemiesItemDrop);
				SEStopFunction = enemiesItemDrop.Current as System.Action;
				StopCameraMotionAction(cameraMotion);
				if (SEStopFunction != null)
					SEStopFunction();
				cameraMotion = currentTargetCamera;
				PlayCameraMotionAction(cameraMotion, currentTargetPosition, null);
				List<CharacterStateControl> currentDeathCharacters = new List<CharacterStateControl>();
				// length is still 0 from the per-effect reset, so only living targets are counted
				// here.
				for (int targets = 0; targets < targetLength; targets++)
				{
					// A slot stays a miss unless OnHit succeeds. Dead targets are not counted in
					// length and get no icon.
					onMissHit[targets] = true;
					if (isTargetsStatus[targets].isDied)
					{
						continue;
					}
					length++;
					hitIconPosition.Add(GetCharacterCenterPosition2DFunction(isTargetsStatus[targets]));
					if (currentSuffer.OnHit(currentCharacter,
						isTargetsStatus[targets], false))
					{
						// On a successful OnHit, OnHitDestruct applies the blast to that target.
						// Only targets that are dead afterwards go into currentDeathCharacters.
						isTargetsStatus[targets].OnHitDestruct();
						onMissHit[targets] = false;
					}
					isMiss.Add(onMissHit[targets]);
					if (isTargetsStatus[targets].isDied)
					{
						currentDeathCharacters.Add(isTargetsStatus[targets]);
					}
				}
				AfterEnemyDeadFunction(currentDeathCharacters.ToArray());
				ApplyShowHitIcon(currentSuffer.type, length, hitIconPosition.ToArray(),
					isMiss.ToArray(), null, null);
				if (cameraMotion != null)
				{
					cameraMotion.PlayCameraShake();
				}
				// Stops the hit sound effect before the blast animation plays.
				StopHitEffectSE();
				yield return StartCoroutine(PlayHitAnimationAction(currentSuffer.effectNumbers, targetLength,
					isTargetsStatus, currentSuffer.type, _property.multiHitIntervalWaitSecond, onMissHit, null, false));
				if (cameraMotion != null)
				{
					cameraMotion.StopCameraShake();
				}
				enemiesItemDrop = EnemiesItemDroppingFunction(currentDeathCharacters.ToArray());
				yield return StartCoroutine(enemiesItemDrop);
				SEStopFunction = enemiesItemDrop.Current as System.Action;
			}
			else if (currentSuffer.type == AffectEffect.PowerCharge)
			{
				// Power charge uses only slot 0 and marks it a miss unless OnHit on the attacker
				// itself succeeds.
				onMissHit[0] = true;
				if (currentCharacter.isDied)
				{
					// A dead attacker skips the charge entirely, including the closing wait, hate
					// update and camera stop at the end of the loop body.
					continue;
				}
				StopCameraMotionAction(cameraMotion);
				cameraMotion = battleStateData.attackerPowerChargeCameraMotion;
				PlayCameraMotionAction(cameraMotion, currentCharacter, null);
				if (currentSuffer.OnHit(currentCharacter,
						currentCharacter, false))
				{
					// The charge is set as a suffer state on the attacker with no source
					// character.
					SufferStateProperty suffer = new SufferStateProperty(currentSuffer);
					currentCharacter.currentSufferState.
						SetSufferState(suffer, null);
					onMissHit[0] = false;
				}
				ApplyShowHitIcon(currentSuffer.type,
					GetCharacterCenterPosition2DFunction(currentCharacter), onMissHit[0], 0, false);
				yield return StartCoroutine(PlayHitAnimationAction(currentCharacter,
					battleStateData.powerChargeEffect, _property.multiHitIntervalWaitSecond,
					onMissHit[0], CharacterAnimationType.revival, false));
			}
			else if (Tolerance.OnInfluenceToleranceAffectEffect(currentSuffer.type))
			{
				// For effects that go through tolerance, each living target rolls OnHit. Instant
				// death kills the target and collects it, while other effects set a suffer state
				// with the attacker as its source.
				List<CharacterStateControl> instantDeathCharacters = new List<CharacterStateControl>();
				for (int targets = 0; targets < targetLength; targets++)
				{
					onMissHit[targets] = true;
					// One weakness entry is added per slot, including dead ones, so
					// isWeak[targets] lines up with the slot index when it is overwritten below.
					isWeak.Add(Strength.None);
					if (isTargetsStatus[targets].isDied)
					{
						continue;
					}
					if (currentSuffer.OnHit(currentCharacter,
						isTargetsStatus[targets], false))
					{
						onMissHit[targets] = false;
						// The weakness shown comes from the target's tolerance for this effect
						// type, not from a damage result.
						isWeak[targets] = isTargetsStatus[targets].tolerance.
							GetAffectEffectStrength(currentSuffer.type);
						if (currentSuffer.type == AffectEffect.InstantDeath)
						{
							isTargetsStatus[targets].Kill();
							instantDeathCharacters.Add(isTargetsStatus[targets]);
						}
						else
						{
							SufferStateProperty suffer = new SufferStateProperty(currentSuffer);
							isTargetsStatus[targets].currentSufferState.
								SetSufferState(suffer, currentCharacter);
						}
					}
				}
				// onProtect is set only for Damage or Poison, so this branch is a redirected
				// Poison. It shows one icon on the protector that reads as a miss only if every
				// slot missed.
				if (onProtect && currentSuffer.type == AffectEffect.Poison)
				{
					int missCount = 0;
					length = 1;
					hitIconPosition.Add(GetCharacterCenterPosition2DFunction(isTargetsStatus[0]));
					for (int i = 0; i < targetLength; i++)
					{
						if (onMissHit[i])
						{
							missCount++;
						}
					}
					if (missCount == targetLength)
					{
						isMiss.Add(true);
					}
					else
					{
						isMiss.Add(false);
					}
				}
				else
				{
					// In this branch dead slots get an icon and count toward length, unlike the
					// Destruct branch and the branch below.
					for (int i = 0; i < targetLength; i++)
					{
						isMiss.Add(onMissHit[i]);
						hitIconPosition.Add(GetCharacterCenterPosition2DFunction(isTargetsStatus[i]));
						length++;
					}
				}
				AfterEnemyDeadFunction(instantDeathCharacters.ToArray());
				ApplyShowHitIcon(currentSuffer.type, length, hitIconPosition.ToArray(),
										isMiss.ToArray(), isWeak.ToArray(), null);
				// Only instant death shakes the camera, and the shake is stopped after the
				// animation.
				if (currentSuffer.type == AffectEffect.InstantDeath)
				{
					if (cameraMotion != null)
					{
						cameraMotion.PlayCameraShake();
					}
				}
				yield return StartCoroutine(PlayHitAnimationAction(currentSuffer.effectNumbers, targetLength,
					isTargetsStatus, currentSuffer.type, _property.multiHitIntervalWaitSecond, onMissHit, null, false));
				if (currentSuffer.type == AffectEffect.InstantDeath)
				{
					if (cameraMotion != null)
					{
						cameraMotion.StopCameraShake();
					}
				}
				IEnumerator enemiesItemDrop = EnemiesItemDroppingFunction(instantDeathCharacters.ToArray());
				yield return StartCoroutine(enemiesItemDrop);
				SEStopFunction = enemiesItemDrop.Current as System.Action;
			}
			else
			{
				// Each living target rolls OnHit. A success applies the type-specific change below
				// and clears the slot's miss flag, while dead slots stay misses and get no icon.
				for (int targets = 0; targets < targetLength; targets++)
				{
					onMissHit[targets] = true;
					if (isTargetsStatus[targets].isDied)
					{
						continue;
					}
					length++;
					hitIconPosition.Add(GetCharacterCenterPosition2DFunction(isTargetsStatus[targets]));
					if (currentSuffer.OnHit(currentCharacter,
						isTargetsStatus[targets], false))
					{
						switch (currentSuffer.type)
						{
							// Removes each of the six Up states that the target holds.
							case AffectEffect.CorrectionUpReset:
								if (isTargetsStatus[targets].currentSufferState.
										FindSufferState(
										SufferStateProperty.SufferType.AttackUp))
								{
									isTargetsStatus[targets].currentSufferState.
										RemoveSufferState(
										SufferStateProperty.SufferType.AttackUp);
								}
								if (isTargetsStatus[targets].currentSufferState.
										FindSufferState(
										SufferStateProperty.SufferType.DefenceUp))
								{
									isTargetsStatus[targets].currentSufferState.
									  RemoveSufferState(
										SufferStateProperty.SufferType.DefenceUp);
								}
								if (isTargetsStatus[targets].currentSufferState.
										FindSufferState(
										SufferStateProperty.SufferType.SpAttackUp))
								{
									isTargetsStatus[targets].currentSufferState.
									  RemoveSufferState(
										SufferStateProperty.SufferType.SpAttackUp);
								}
								if (isTargetsStatus[targets].currentSufferState.
										FindSufferState(
										SufferStateProperty.SufferType.SpDefenceUp))
								{
									isTargetsStatus[targets].currentSufferState.
									  RemoveSufferState(
										SufferStateProperty.SufferType.SpDefenceUp);
								}
								if (isTargetsStatus[targets].currentSufferState.
										FindSufferState(
										SufferStateProperty.SufferType.SpeedUp))
								{
									isTargetsStatus[targets].currentSufferState.
									  RemoveSufferState(
										SufferStateProperty.SufferType.SpeedUp);
								}
								if (isTargetsStatus[targets].currentSufferState.
										FindSufferState(
										SufferStateProperty.SufferType.HitRateUp))
								{
									isTargetsStatus[targets].currentSufferState.
									  RemoveSufferState(
										SufferStateProperty.SufferType.HitRateUp);
								}
								break;
							// Removes each of the six Down states that the target holds.
							case AffectEffect.CorrectionDownReset:
								if (isTargetsStatus[targets].currentSufferState.
										FindSufferState(
										SufferStateProperty.SufferType.AttackDown))
								{
									isTargetsStatus[targets].currentSufferState.
									  RemoveSufferState(
										SufferStateProperty.SufferType.AttackDown);
								}
								if (isTargetsStatus[targets].currentSufferState.
										FindSufferState(
										SufferStateProperty.SufferType.DefenceDown))
								{
									isTargetsStatus[targets].currentSufferState.
									  RemoveSufferState(
										SufferStateProperty.SufferType.DefenceDown);
								}
								if (isTargetsStatus[targets].currentSufferState.
										FindSufferState(
										SufferStateProperty.SufferType.SpAttackDown))
								{
									isTargetsStatus[targets].currentSufferState.
									  RemoveSufferState(
										SufferStateProperty.SufferType.SpAttackDown);
								}
								if (isTargetsStatus[targets].currentSufferState.
										FindSufferState(
										SufferStateProperty.SufferType.SpDefenceDown))
								{
									isTargetsStatus[targets].currentSufferState.
									  RemoveSufferState(
										SufferStateProperty.SufferType.SpDefenceDown);
								}
								if (isTargetsStatus[targets].currentSufferState.
										FindSufferState(
										SufferStateProperty.SufferType.SpeedDown))
								{
									isTargetsStatus[targets].currentSufferState.
									  RemoveSufferState(
										SufferStateProperty.SufferType.SpeedDown);
								}
								if (isTargetsStatus[targets].currentSufferState.
										FindSufferState(
										SufferStateProperty.SufferType.HitRateDown))
								{
									isTargetsStatus[targets].currentSufferState.
									  RemoveSufferState(
										SufferStateProperty.SufferType.HitRateDown);
								}
								break;
							case AffectEffect.HpRevival:
								// ByPower heals a fixed amount. Otherwise the heal is the floor of
								// maxHp times revivalPercent, for example 480 at 0.25 heals 120.
								// damage gains an entry only for successful heals.
								int revivalHp;
								if (currentSuffer.powerType == AffectEffectProperty.PowerType.ByPower)
								{
									revivalHp = currentSuffer.revivalPower;
								}
								else
								{
									revivalHp =
										Mathf.FloorToInt(isTargetsStatus
										[targets].maxHp * currentSuffer.revivalPercent);
								}
								isTargetsStatus[targets].hp += revivalHp;
								damage.Add(revivalHp);
								break;
							case AffectEffect.SufferStatusClear:
								// Each ailment has its own clear chance. The roll is made before
								// checking whether the target has that ailment.
								if (RandomExtension.Switch(currentSuffer.clearPoisonIncidenceRate) &&
									isTargetsStatus[targets].currentSufferState.
										FindSufferState(SufferStateProperty.SufferType.Poison))
								{
									isTargetsStatus[targets].currentSufferState.
										RemoveSufferState(SufferStateProperty.SufferType.Poison);
								}
								if (RandomExtension.Switch(currentSuffer.clearConfusionIncidenceRate) &&
									isTargetsStatus[targets].currentSufferState.
										FindSufferState(SufferStateProperty.SufferType.Confusion))
								{
									isTargetsStatus[targets].currentSufferState.
										RemoveSufferState(SufferStateProperty.SufferType.Confusion);
								}
								if (RandomExtension.Switch(currentSuffer.clearParalysisIncidenceRate) &&
									isTargetsStatus[targets].currentSufferState.
										FindSufferState(SufferStateProperty.SufferType.Paralysis))
								{
									isTargetsStatus[targets].currentSufferState.
										RemoveSufferState(SufferStateProperty.SufferType.Paralysis);
								}
								if (RandomExtension.Switch(currentSuffer.clearSleepIncidenceRate) &&
									isTargetsStatus[targets].currentSufferState.
										FindSufferState(SufferStateProperty.SufferType.Sleep))
								{
									isTargetsStatus[targets].currentSufferState.
										RemoveSufferState(SufferStateProperty.SufferType.Sleep);
								}
								if (RandomExtension.Switch(currentSuffer.clearStunIncidenceRate) &&
									isTargetsStatus[targets].currentSufferState.
										FindSufferState(SufferStateProperty.SufferType.Stun))
								{
									isTargetsStatus[targets].currentSufferState.
										RemoveSufferState(SufferStateProperty.SufferType.Stun);
								}
								if (RandomExtension.Switch(currentSuffer.clearSkillLockIncidenceRate) &&
									isTargetsStatus[targets].currentSufferState.
										FindSufferState(SufferStateProperty.SufferType.SkillLock))
								{
									isTargetsStatus[targets].currentSufferState.
										RemoveSufferState(SufferStateProperty.SufferType.SkillLock);
								}
								break;
							case AffectEffect.HateUp:
								// HateUp and HateDown change the local hate total, which is later
								// added to the attacker, not to the target.
								hate += currentSuffer.upPower;
								break;
							case AffectEffect.HateDown:
								hate -= currentSuffer.downPower;
								break;
							default:
								// Any other type becomes a suffer state on the target with no
								// source character.
								SufferStateProperty suffer = new SufferStateProperty(currentSuffer);
								isTargetsStatus[targets].currentSufferState.
									SetSufferState(suffer, null);
								break;
						}
						onMissHit[targets] = false;
					}
					isMiss.Add(onMissHit[targets]);
				}
				ApplyShowHitIcon(currentSuffer.type, length, hitIconPosition.ToArray(),
										isMiss.ToArray(), null, damage.ToArray());
				yield return StartCoroutine(PlayHitAnimationAction(currentSuffer.effectNumbers, targetLength,
					isTargetsStatus, currentSuffer.type, _property.multiHitIntervalWaitSecond, onMissHit, null, false));
			}
			yield return StartCoroutine(WaitForCertainPeriodTimeAction(
				_property.skillAfterWaitSecond));
			if (SEStopFunction != null)
			{
				SEStopFunction();
			}
			// stopHitAnimation is stepped one frame at a time until it ends, so the next effect
			// does not start while it is running.
			if (stopHitAnimation != null)
			{
				while (stopHitAnimation.MoveNext())
				{
					yield return null;
				}
			}
			HideDeadCharactersAction(battleStateData.GetTotalCharacters());
			// The hate gathered during this effect is added to the attacker.
			currentCharacter.hate += hate;
			// Only the first effect can cancel the skill. When all of its targetLength slots
			// missed, the check at the top of the loop breaks on the next effect.
			if (currentSkillDetails == 0)
			{
				int count = 0;
				for (int i = 0; i < targetLength; i++)
				{
					if (onMissHit[i])
					{
						count++;
					}
				}
				if (count == targetLength)
				{
					firstAttackHit = false;
				}
			}
			StopCameraMotionAction(cameraMotion);
			yield return StartCoroutine(OnHitDamageBgmChangeFunction());
			HideCharacterHUDFunction();
			ApplyHideHitIcon();
		}
		// Yielding ApRevival leaves it as the enumerator's final Current, so a caller stepping
		// this coroutine can read whether any critical hit landed.
		yield return ApRevival;
	}

}
