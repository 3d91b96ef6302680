/*
 * Handles manual target picking for a character's selected skill and refreshes every character's
 * HUD. When a skill is selected, TargetManualSelectAndApplyUIFunction turns a mouse release into a
 * target by raycasting against character colliders. It then walks every display slot up to
 * maxCharacterLength to show, hide and reposition the selection marker and tolerance icon on the
 * skill's side. With no skill selected, it clears the markers through the Apply methods instead.
 * CharacterHudResetAndUpdate sets position, content and reset for each character's HUD, and can
 * first flag dead characters.
 */
using UnityEngine;

public partial class BattleStateMachine : MonoBehaviour
{
	/// <summary>
	/// Runs in one of two modes. With a character that has a selected skill, it reads clicks and
	/// marks targets. Otherwise it clears all markers, unless targetManualSelectUpdateInput is
	/// false, in which case nothing is changed.
	/// </summary>
	protected void TargetManualSelectAndApplyUIFunction(bool targetManualSelectUpdateInput = true, CharacterStateControl currentCharacters = null)
	{
		if (currentCharacters != null && currentCharacters.IsSelectedSkill)
		{
			// A pick happens only on the frame the left button is released, while selection is
			// allowed, neither the menu nor the revival window is open, and the click was not on
			// UI.
			if (this.battleStateData.isPossibleTargetSelect && Input.GetKeyUp(KeyCode.Mouse0) && !this.battleStateData.isShowMenuWindow && !this.battleStateData.isShowRevivalWindow && !this.GetIsClickedUI())
			{
				bool isOnlyEnemyTarget = false;
				bool isMine = false;
				if (currentCharacters.currentSkillStatus.target == EffectTarget.Enemy) { isOnlyEnemyTarget = true; }
				if (currentCharacters.currentSkillStatus.target == EffectTarget.Attacker) { isMine = true; }
				// Player colliders are enabled only for living characters, and only when the skill
				// targets neither enemies nor the attacker, so enemy-only and self skills cannot
				// pick an ally by ray.
				foreach (CharacterStateControl nowCharacters in this.battleStateData.playerCharacters)
				{
					if (!nowCharacters.isDied)
					{
						nowCharacters.CharacterParams.collider.enabled = !isOnlyEnemyTarget && !isMine;
					}
					else
					{
						nowCharacters.CharacterParams.collider.enabled = false;
					}
				}
				
				RaycastHit hit;
				bool isEnemyRayHit = false;
				// The ray goes from the 3D camera through the cursor with unlimited distance,
				// filtered by the character collider layer mask.
				if (Physics.Raycast(this.hierarchyData.camera3D.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, this.battleStateData.characterColliderLayerMask))
				{
					CharacterParams hitCharacter = hit.collider.gameObject.GetComponent<CharacterParams>();
					// For a skill not limited to enemies, an enemy hit is ignored and the target
					// stays unchanged. Any other hit becomes the new target, is recorded in the
					// battle state by side and index, and tweens the camera toward it.
					if (!isOnlyEnemyTarget && hitCharacter.characterStateControl.isEnemy) { isEnemyRayHit = true; }
					else
					{
						currentCharacters.targetCharacter = hitCharacter.characterStateControl;
						this.battleStateData.SetCurrentTargettingCharacter(currentCharacters.currentSkillStatus.target, hitCharacter.characterStateControl.myIndex);
						this.PlayTweenCameraMotion(this.battleStateData.commandSelectTweenTargetCamera, currentCharacters.currentSkillStatus.target, currentCharacters.targetCharacter);
					}
				}
				
				// Player colliders are disabled after every pick except an ignored enemy hit.
				if (!isEnemyRayHit)
				{
					foreach (CharacterStateControl nowCharacters in this.battleStateData.playerCharacters)
					{
						nowCharacters.CharacterParams.collider.enabled = false;
					}
				}

				if(!isEnemyRayHit) { targetManualSelectUpdateInput = true; }
			}
			// Every slot up to maxCharacterLength is visited, so slots past the roster get hidden.
			// For example, with two enemies and a maxCharacterLength of three, slot 2 is turned
			// off.
			for (int index = 0; index < this.battleStateData.maxCharacterLength; index++)
			{
				if (currentCharacters.currentSkillStatus.target == EffectTarget.Enemy) // 相手
				{
					if (index >= this.battleStateData.enemies.Length)
					{
						this.SetManualSelectTarget(index, false);
						this.SetTargetToleranceIcon(index, false);
					} 
					else
					{
						if (this.battleStateData.enemies[index].isDied)
						{
							this.SetManualSelectTarget(index, false);
							this.SetTargetToleranceIcon(index, false);
						}
						else
						{
							// An all-target skill marks every living enemy, while a single-target
							// skill marks only the one in targetCharacter. Either way, the
							// tolerance icon is shown and repositioned for each living enemy.
							if (currentCharacters.currentSkillStatus.numbers == EffectNumbers.All)
							{ 
								this.SetManualSelectTarget(index, true, this.battleStateData.enemies[index], currentCharacters.currentSkillStatus);
							} 
							else if (currentCharacters.targetCharacter == this.battleStateData.enemies[index]) // 自分が選択していて
							{
								this.SetManualSelectTarget(index, true, this.battleStateData.enemies[index], currentCharacters.currentSkillStatus);
							} 
							else
							{
								this.SetManualSelectTarget(index, false);
							}
							this.SetTargetToleranceIcon(index, true, this.battleStateData.enemies[index], currentCharacters.currentSkillStatus);
							this.SetManualSelectTargetReposition(index, this.battleStateData.enemies[index]);
							this.SetTargetToleranceIconReposition(index, this.battleStateData.enemies[index]);
						}
					}
				}
				else if (currentCharacters.currentSkillStatus.target == EffectTarget.Ally)
				{
					if (index >= this.battleStateData.playerCharacters.Length)
					{
						this.SetManualSelectTarget(index, false);
						this.SetTargetToleranceIcon(index, false);
					} 
					else
					{
						if (this.battleStateData.playerCharacters[index].isDied)
						{
							this.SetManualSelectTarget(index, false);
							this.SetTargetToleranceIcon(index, false);
						}
						else
						{
							// The same rule as the enemy side, applied to living player
							// characters.
							if (currentCharacters.currentSkillStatus.numbers == EffectNumbers.All)
							{ 
								this.SetManualSelectTarget(index, true, this.battleStateData.playerCharacters[index], currentCharacters.currentSkillStatus);
							} 
							else if (currentCharacters.targetCharacter == this.battleStateData.playerCharacters[index]) // 自分が選択していて
							{
								this.SetManualSelectTarget(index, true, this.battleStateData.playerCharacters[index], currentCharacters.currentSkillStatus);
							} 
							else
							{
								this.SetManualSelectTarget(index, false);
							}
							this.SetTargetToleranceIcon(index, true, this.battleStateData.playerCharacters[index], currentCharacters.currentSkillStatus);
							this.SetManualSelectTargetReposition(index, this.battleStateData.playerCharacters[index]);
							this.SetTargetToleranceIconReposition(index, this.battleStateData.playerCharacters[index]);
						}
					}
				}
				else // 自分
				{
					if (index >= this.battleStateData.playerCharacters.Length)
					{
						this.SetManualSelectTarget(index, false);
						this.SetTargetToleranceIcon(index, false);
					} 
					else
					{
						// Any other target kind marks only the acting character's own slot,
						// without a death check.
						if (currentCharacters == this.battleStateData.playerCharacters[index])
						{
							this.SetManualSelectTarget(index, true, this.battleStateData.playerCharacters[index], currentCharacters.currentSkillStatus);
							this.SetTargetToleranceIcon(index, true, this.battleStateData.playerCharacters[index], currentCharacters.currentSkillStatus);
							this.SetManualSelectTargetReposition(index, this.battleStateData.playerCharacters[index]);
							this.SetTargetToleranceIconReposition(index, this.battleStateData.playerCharacters[index]);
						}
						else
						{
							this.SetManualSelectTarget(index, false);
							this.SetTargetToleranceIcon(index, false);
						}
					}
				}
			}
		}
		else
		{
			// Clearing uses the Apply methods rather than the Set methods used above.
			if (targetManualSelectUpdateInput == false) return;
			
			for (int index = 0; index < this.battleStateData.maxCharacterLength; index++)
			{
				this.ApplyManualSelectTarget(index, false);
				this.ApplyTargetToleranceIcon(index, false);
			}
		}
	}
	
	/// <summary>
	/// Uses each character's index in the combined list as its HUD slot.
	/// </summary>
	private void CharacterHudResetAndUpdate(bool isSetDieJustBefore = false)
	{
		foreach (CharacterStateControl nowCharacters in this.battleStateData.GetTotalCharacters())
		{
			int characterIndex = this.battleStateData.GetTotalCharacterIndex(nowCharacters);
			// The dead flag is only set here, never cleared. Position is then applied with
			// visibility equal to being alive, followed by content and reset.
			if(isSetDieJustBefore && nowCharacters.isDied) { nowCharacters.isDiedJustBefore = true; }
			this.ApplyCharacterHudPosition(characterIndex, !nowCharacters.isDied);
			this.ApplyCharacterHudContent(characterIndex, nowCharacters);
			this.ApplyCharacterHudReset(characterIndex);
		}
	}
}
