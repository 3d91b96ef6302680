/*
 * Turns the player's button presses into changes on battleStateData and hierarchyData, then calls
 * the matching Apply methods to update the screen. Skill buttons go through SelectSkill, which
 * keeps a valid target and sets onSkillTrigger when the same skill is pressed again. Revival takes
 * two calls: OnCharacterRevival stores the candidate, and OnDecisionCharacterRevival pays for it,
 * reserves it and clears the candidate through OnCancelCharacterRevival. Each SetPlaySpeed call in
 * the menu and speed handlers passes the 2x flag and whether the menu is open.
 */
using System;
using UnityEngine;

/// <summary>
/// What the player does in battle: choosing a skill, the menu and its windows, reserving revivals, continuing,
/// auto play and double speed.
/// </summary>
public partial class BattleStateMachine : MonoBehaviour
{
    /// <summary>
    /// -1 means no candidate; OnDecisionCharacterRevival returns at once while it holds -1.
    /// </summary>
    private int revivalCandidateIndex = -1;

    /// <summary>
    /// Looked up again on each read, so it follows changes to currentSelectCharacter.
    /// </summary>
    private CharacterStateControl selectingCharacter
    {
        get { return battleStateData.playerCharacters[battleStateData.currentSelectCharacter]; }
    }

    /// <summary>
    /// Chooses the character's skill (0 the first after the basic attack); choosing the same one again uses it.
    /// A skill that the AP does not pay for, or under a skill lock, is not chosen.
    /// </summary>
    protected void SetSkill(int index)
    {
        // Maps a button to a skill index of the character; for example, index 1 picks skills[1],
        // which SelectSkill shows on button slot 2.
        int[] skills = GetSelectableSkillIndexes(selectingCharacter);
        if (index < 0 || index >= skills.Length || selectingCharacter.isApShortness(skills[index])
            || selectingCharacter.currentSufferState.FindSufferState(SufferStateProperty.SufferType.SkillLock))
        {
            return;
        }
        SelectSkill(skills[index], index + 1);
    }

    /// <summary>Chooses the basic attack; choosing it again uses it.</summary>
    protected void SetAttack()
    {
        SelectSkill(selectingCharacter.SkillIdToIndexOf(publicAttackSkillId), 0);
    }

    /// <summary>The button slot is 0 for the attack and i + 1 for the i-th skill after it.</summary>
    private void SelectSkill(int skillIndex, int buttonIndex)
    {
        CharacterStateControl character = selectingCharacter;
        // A second press counts only when a target is already set; then only onSkillTrigger is
        // raised and the choice is left as it is.
        if (character.isSelectSkill == skillIndex && character.targetCharacter != null)
        {
            battleStateData.onSkillTrigger = true;
            SoundPlayer.PlayButtonEnter();
            return;
        }
        // The slot of the skill chosen before, so both the old and new buttons can be turned. If
        // that skill is not among the selectable ones, IndexOf gives -1 and the slot becomes 0,
        // the attack's slot.
        int previous = character.IsSelectedSkill ? Array.IndexOf(GetSelectableSkillIndexes(character), character.isSelectSkill) + 1 : -1;
        character.isSelectSkill = skillIndex;
        ApplySkillButtonRotation(previous, buttonIndex);
        // Only used below when a new target has to be picked.
        CharacterStateControl[] side = (character.currentSkillStatus.target == EffectTarget.Enemy) ? battleStateData.enemies : battleStateData.playerCharacters;
        if (character.currentSkillStatus.target == EffectTarget.Attacker)
        {
            character.targetCharacter = character;
        }
        else if (character.targetCharacter == null || !character.currentSkillStatus.GetShouldBeChosenTarget(character, character.targetCharacter) || character.targetCharacter.isDied)
        {
            // The old target is replaced when it is missing, dead or not allowed for the new
            // skill; the first of the sorted living characters on that side is taken.
            character.targetCharacter = CharacterStateControl.SortedTargetSelect(CharacterStateControl.GetAliveCharacters(side), character.currentSkillStatus)[0];
        }
        TargetManualSelectAndApplyUIFunction(true, character);
        SoundPlayer.PlayButtonSelect();
    }

    protected void OnShowMenu()
    {
        if (battleStateData.isImpossibleShowMenu || battleStateData.isShowMenuWindow)
        {
            return;
        }
        // Set before the window opens, so a second call returns at the guard above.
        battleStateData.isShowMenuWindow = true;
        SetPlaySpeed(hierarchyData.on2xSpeedPlay, true);
        ApplyShowMenuWindow(true);
        SoundPlayer.PlayMenuOpen();
    }

    protected void OnHideMenu()
    {
        battleStateData.isShowMenuWindow = false;
        // The speed is set in the callback after hiding, and isShowMenuWindow is read when the
        // callback runs, not when it is made.
        ApplyShowMenuWindow(false, true, () => SetPlaySpeed(hierarchyData.on2xSpeedPlay, battleStateData.isShowMenuWindow));
    }

    protected void OnShowHelp()
    {
        battleStateData.isShowHelp = true;
        ApplyShowHideHelpWindow(true);
    }

    protected void OnHideHelp()
    {
        battleStateData.isShowHelp = false;
        ApplyShowHideHelpWindow(false);
    }

    protected void OnRetireCheck()
    {
        battleStateData.isShowRetireWindow = true;
        ApplyShowRetireWindow(true);
    }

    protected void OnCancelRetire()
    {
        battleStateData.isShowRetireWindow = false;
        ApplyShowRetireWindow(false);
    }

    /// <summary>The player gives up: the battle is lost.</summary>
    protected void OnOkRetire()
    {
        // Set first, so the log data below is built with the retire flag true before the state
        // moves to PlayerFailed.
        isBattleRetired = true;
        battleStateData.isShowRetireWindow = false;
        ApplyShowRetireWindow(false);
        if (battleStateData.isShowMenuWindow)
        {
            battleStateData.isShowMenuWindow = false;
            ApplyShowMenuWindow(false);
        }
        SetPlaySpeed(false, false);
        GetBattleFinishedLogData(false, isLastBattle, isBattleRetired);
        SetBattleState(BattleState.PlayerFailed);
    }

    /// <summary>A dead player's button opens the revival window, if its revival is not reserved yet.</summary>
    protected void OnCharacterRevival(int index)
    {
        // A living character, or one whose revival is already reserved, does not open the window,
        // so a reserved slot cannot be paid for again here.
        if (!battleStateData.playerCharacters[index].isDied || battleStateData.isRevivalReservedCharacter[index])
        {
            return;
        }
        revivalCandidateIndex = index;
        battleStateData.isShowRevivalWindow = true;
        ApplyDigiStoneNumber(hierarchyData.digiStoneNumber);
        // The second argument enables the window's action only when the stones cover
        // RevivalDigiStoneNumber.
        ApplyEnableCharacterRevivalWindow(true, hierarchyData.digiStoneNumber >= RevivalDigiStoneNumber);
    }

    /// <summary>Pays the stones and reserves the revival for the start of the next round.</summary>
    protected void OnDecisionCharacterRevival()
    {
        // The stone count is checked again at decision time, not only when the window opened.
        if (revivalCandidateIndex < 0 || hierarchyData.digiStoneNumber < RevivalDigiStoneNumber)
        {
            return;
        }
        hierarchyData.digiStoneNumber -= RevivalDigiStoneNumber;
        battleStateData.isRevivalReservedCharacter[revivalCandidateIndex] = true;
        battleStateData.revivaledCharactersIndex.Add(revivalCandidateIndex);
        battleStateData.isRunnedRevivalFunction = true;
        PlayAlwaysEffectAction(battleStateData.revivalReservedEffect[revivalCandidateIndex], AlwaysEffectState.In);
        TryPlaySE(battleStateData.revivalReservedEffect[revivalCandidateIndex], AlwaysEffectState.In);
        ApplyDigiStoneNumber(hierarchyData.digiStoneNumber);
        // Resets the candidate to -1, so pressing the decision button again does nothing.
        OnCancelCharacterRevival();
    }

    protected void OnCancelCharacterRevival()
    {
        revivalCandidateIndex = -1;
        battleStateData.isShowRevivalWindow = false;
        ApplyEnableCharacterRevivalWindow(false);
    }

    protected void OnCloseInitialInduction()
    {
        battleStateData.isShowInitialIntroduction = false;
    }

    protected void OnAutoPlay()
    {
        hierarchyData.onAutoPlay = !hierarchyData.onAutoPlay;
        ApplyAutoPlay(hierarchyData.onAutoPlay);
    }

    protected void On2xSpeedPlay()
    {
        hierarchyData.on2xSpeedPlay = !hierarchyData.on2xSpeedPlay;
        Apply2xPlay(hierarchyData.on2xSpeedPlay);
        // The menu's open state is passed along, as in OnShowMenu and OnHideMenu.
        SetPlaySpeed(hierarchyData.on2xSpeedPlay, battleStateData.isShowMenuWindow);
    }

    /// <summary>
    /// After a defeat: pays the continue's stones, brings every player back and starts a new round.
    /// </summary>
    protected void OnDeathEndRevival()
    {
        // The price grows with each continue; for example, with a base of 5 and an extra of 2, the
        // third continue (continueCount 2) costs 5 + 2 × 2 = 9.
        int need = ContinueDigiStoneNumber + AdditionalConsumptionDigiStoneNumber * battleStateData.continueCount;
        if (hierarchyData.digiStoneNumber < need)
        {
            return;
        }
        hierarchyData.digiStoneNumber -= need;
        // Raised only after the stones are paid, so the next continue is priced one step higher.
        battleStateData.continueCount++;
        foreach (CharacterStateControl player in battleStateData.playerCharacters)
        {
            player.Revival();
            // A player without a loaded model is still revived but has no object to show.
            if (player.CharacterParams != null)
            {
                player.CharacterParams.gameObject.SetActive(true);
            }
        }
        ApplyDigiStoneNumber(hierarchyData.digiStoneNumber);
        SetBattleState(BattleState.RoundStart);
    }

    protected void OnShowSpecificTrade()
    {
        ApplySpecificTrade(true);
        ApplyShowSpecificTrade();
    }

    protected void OnShowEnemyDescription(int index)
    {
        ApplyEnemyDescription(true, battleStateData.enemies[index]);
    }

    protected void OnHideEnemyDescriotion()
    {
        ApplyEnemyDescription(false);
    }

    protected void OnSkipWinnerAction()
    {
        isSkipWinnerAction = true;
    }
}
