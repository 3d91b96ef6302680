/*
 * Collects the battle's states, the screen hooks and the helpers that turn battle data into calls
 * on those hooks. Every hook is a virtual method with an empty body, so the battle itself only
 * decides what to show, and a subclass that overrides the hooks does the drawing. The helpers read
 * battleStateData and hierarchyData and pass on indexes, flags and viewport positions. They also
 * set shared engine state such as Time.timeScale, the active state of character objects and camera
 * tweens. The multiplayer hooks have single-player defaults: no waiting, and every character is
 * chosen on this device.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The battle's states, the hooks that the battle screen overrides, and the helpers that show characters, HUDs,
/// cameras and effects.
/// </summary>
public partial class BattleStateMachine : MonoBehaviour
{
    /// <summary>
    /// The states of the battle; ApplySetBattleState receives the one being left and the one being
    /// entered.
    /// </summary>
    public enum BattleState
    {
        Static,
        Initialize,
        StartAction,
        BossStartAction,
        RoundStart,
        RoundStartActions,
        SkillSelects,
        RoundActions,
        EnemyTurnAction,
        IsWarning,
        PoisonHit,
        RevivalCharacter,
        NextBattle,
        Continue,
        PlayerWinner,
        PlayerFailed,
        Fadeout,
    }

#region screen hooks
    /// <summary>
    /// Every screen hook below does nothing here, so a battle run without an overriding screen
    /// still proceeds, only without anything shown.
    /// </summary>
    protected virtual void ApplyLoadingGauge(int current, int max){}
    protected virtual void ApplySetBattleState(BattleState previousState, BattleState nextState){}
    protected virtual void ApplyRoundStartRevivalText(bool onRevivalAp, bool onRevivalHp){}
    protected virtual void ApplySkillButtonData(int index, SkillStatus skills, bool onEnable, bool onSkillLock){}
    protected virtual void ApplySkillButtonReflesh(){}
    /// <summary>
    /// Both indexes default to -1, which the overriding screen receives when no old or new button
    /// is given.
    /// </summary>
    protected virtual void ApplySkillButtonRotation(int oldIndex = -1, int newIndex = -1){}
    protected virtual void ApplyMonsterButtonEnable(int index, bool isSelect, bool isDead){}
    protected virtual void ApplyMonsterButtonIcon(int index, Sprite image, CharacterStateControl characterStatus, bool isLeader){}
    protected virtual void ApplySkillName(bool isShow, string skillName, CharacterStateControl characterStateControl = null){}
    protected virtual void ApplySkillDescriptionEnable(int index, bool onEnable){}
    /// <summary>
    /// The arrays are read in parallel for the first length entries, one hit per target, each with
    /// its own miss, critical, weakness and damage.
    /// </summary>
    protected virtual void ApplyShowHitIcon(SkillStatus skill, int length, Vector3[] position, bool[] onMiss, bool[] onCrithical, Strength[] onWeak, int[] damage){}
    protected virtual void ApplyShowHitIcon(AffectEffect affect, int length, Vector3[] position, bool[] onMiss, Strength[] onWeak = null, int[] damage = null){}
    /// <summary>
    /// This overload is for a single hit, so the arrays are replaced by single values and damage
    /// defaults to zero.
    /// </summary>
    protected virtual void ApplyShowHitIcon(AffectEffect affect, Vector3 position, bool onMissHit, int damage = 0, bool isDrain = false){}
    protected virtual void ApplyHideHitIcon(){}
    protected virtual void ApplyCharacterHudContent(int index, CharacterStateControl characterStatus = null){}
    protected virtual void ApplyCharacterHudPosition(int index, bool isShow, Vector3 position = default(Vector3)){}
    protected virtual void ApplyCharacterHudReset(int index){}
    protected virtual void ApplyCharacterHudCollider(int index, bool isEnable){}
    protected virtual void ApplyCurrentSelectArrow(bool isEnable, Vector3 position = default(Vector3)){}
    protected virtual void ApplyCharacterHudBoss(int index, bool isBoss){}
    protected virtual void ApplyEnemyDescription(bool isShow, CharacterStateControl characterStatus = null){}
    protected virtual void ApplyManualSelectTarget(int index, bool isShow, Strength iconType = Strength.None){}
    protected virtual void ApplyTargetToleranceIcon(int index, bool isShow, Strength iconType = Strength.None){}
    protected virtual void ApplyManualSelectTargetReposition(int index, Vector3 position){}
    protected virtual void ApplyTargetToleranceIconReposition(int index, Vector3 position){}
    protected virtual void ApplyEnableCharacterRevivalWindow(bool isShow, bool isPossibleRevival = false, Action onFinishedAction = null){}
    protected virtual void ApplyAutoPlay(bool isEnable){}
    protected virtual void Apply2xPlay(bool isEnable){}
    protected virtual void ApplyMonsterDescription(bool isShow, CharacterStateControl characterStatus, int currentSelectCharacter){}
    protected virtual void ApplyWaveAndRound(int wave, int round){}
    protected virtual void ApplyWarning(SufferStateProperty.SufferType sufferType, CharacterStateControl characterStateControl = null){}
    protected virtual void ApplyHUDRecoverMulti(int index, bool isShow, bool isRevival, int count){}
#endregion

#region multiplayer hooks: a single player's battle waits for nobody
    /// <summary>
    /// These multiplayer steps have empty bodies, so a single player's battle passes through them
    /// without any effect.
    /// </summary>
    protected virtual void InitializeMulti(){}
    protected virtual void InitializeMultiAfter(){}
    protected virtual void RoundStartInitMulti(){}
    protected virtual void TurnStartInitMulti(){}

    /// <summary>Whether this device chooses for the character; in a single player's battle it chooses for all.</summary>
    protected virtual bool CheckMyTurn(CharacterStateControl characterStateControl)
    {
        // Returning true for every character means each character's choice is made by this device.
        return true;
    }

    /// <summary>
    /// The coroutine ends on its first step, so a caller that yields on it waits for no message.
    /// </summary>
    protected virtual IEnumerator WaitAllPlayers(TCPMessageType messageType) { yield break; }

    protected virtual IEnumerator WaitEnemyTurnSync() { yield break; }

    protected virtual IEnumerator WaitRandomSeedSync() { yield break; }
#endregion

    /// <summary>Whether the wave under way is the last.</summary>
    protected bool isLastBattle
    {
        // Wave numbers count from zero. With three waves, Length - 1 is 2, so wave 2 is the last.
        // Because the test uses >=, any number past the end also counts as last.
        get { return battleStateData.currentWaveNumber >= hierarchyData.batteWaves.Length - 1; }
    }

    protected bool IsLastBattleAndAllDeath()
    {
        // This is true only when both conditions hold: the wave under way is the last, and
        // battleStateData.GetCharactersDeath(true) reports true.
        return isLastBattle && battleStateData.GetCharactersDeath(true);
    }

    /// <summary>Double speed when on2x; a shown menu stops the battle.</summary>
    protected void SetPlaySpeed(bool on2x, bool isMenuShown)
    {
        // A shown menu wins over double speed. Menu shown with on2x true gives 0, which freezes
        // everything driven by scaled time. Menu hidden with on2x true gives 2; otherwise the
        // scale is 1.
        Time.timeScale = isMenuShown ? 0.0f : on2x ? 2.0f : 1.0f;
    }

    /// <summary>Whether the menu, auto and double-speed buttons take taps.</summary>
    protected void SetMenuAuto2xButtonEnabled(bool isEnable)
    {
        // The flag is stored inverted: disabling the buttons marks the menu as impossible to show,
        // and the UI colliders follow the same setting.
        battleStateData.isImpossibleShowMenu = !isEnable;
        ApplySetAlwaysUIColliders(isEnable);
    }

    /// <summary>The player character choosing: its monster button selected, its skill buttons filled.</summary>
    protected void SetSelectCharacter(int index)
    {
        // Only the button at index is marked selected; each button also receives whether its
        // character is dead.
        for (int i = 0; i < battleStateData.playerCharacters.Length; i++)
        {
            ApplyMonsterButtonEnable(i, i == index, battleStateData.playerCharacters[i].isDied);
        }
        CharacterStateControl character = battleStateData.playerCharacters[index];
        // A skill lock disables every skill button at once, and the lock flag is passed to the
        // screen as well.
        bool onSkillLock = character.currentSufferState.FindSufferState(SufferStateProperty.SufferType.SkillLock);
        int[] skills = GetSelectableSkillIndexes(character);
        // Button i shows skill skills[i], not skill i. For example, with skillIds [attack, A, B],
        // where attack equals publicAttackSkillId, skills is [1, 2], so button 0 shows skill 1. A
        // button is enabled only without a lock and with enough AP for that skill.
        for (int i = 0; i < skills.Length; i++)
        {
            ApplySkillButtonData(i, character.skillStatus[skills[i]], !onSkillLock && !character.isApShortness(skills[i]), onSkillLock);
        }
        // The refresh runs once, after every button's data has been set.
        ApplySkillButtonReflesh();
    }

    /// <summary>The indexes of a character's skills other than the basic attack, in their order.</summary>
    protected int[] GetSelectableSkillIndexes(CharacterStateControl character)
    {
        System.Collections.Generic.List<int> indexes = new System.Collections.Generic.List<int>();
        for (int i = 0; i < character.skillIds.Length; i++)
        {
            // Every entry equal to publicAttackSkillId is left out, including repeats, and the
            // other indexes keep their order.
            if (character.skillIds[i] != publicAttackSkillId)
            {
                indexes.Add(i);
            }
        }
        return indexes.ToArray();
    }

    protected void SetHudCollider(bool isEnable)
    {
        // The number of HUD colliders follows the current total number of characters, and the HUD
        // index matches the position in that total list.
        for (int i = 0; i < battleStateData.GetTotalCharacters().Length; i++)
        {
            ApplyCharacterHudCollider(i, isEnable);
        }
    }

    protected void HideCharacterHUDFunction()
    {
        // maxCharacterLength covers every HUD slot, so slots without a current character are
        // hidden too.
        for (int i = 0; i < battleStateData.maxCharacterLength; i++)
        {
            ApplyCharacterHudPosition(i, false);
        }
    }

    protected void ShowCharacterHUDFunction(CharacterStateControl[] characters)
    {
        foreach (CharacterStateControl character in characters)
        {
            // The HUD slot comes from the character's place among all characters. A dead
            // character's content is still filled in, but its HUD is placed hidden.
            int index = battleStateData.GetTotalCharacterIndex(character);
            ApplyCharacterHudContent(index, character);
            ApplyCharacterHudPosition(index, !character.isDied, GetHUDCenterPosition2DFunction(character));
        }
    }

    protected void RepositionCharacterHUDPosition(CharacterStateControl[] characters)
    {
        foreach (CharacterStateControl character in characters)
        {
            // Only the positions are updated, not the contents, so this suits characters whose
            // data has not changed since ShowCharacterHUDFunction.
            ApplyCharacterHudPosition(battleStateData.GetTotalCharacterIndex(character), !character.isDied, GetHUDCenterPosition2DFunction(character));
        }
    }

    protected void ShowMonsterDescription(int index)
    {
        // The index chooses whose description is shown, while currentSelectCharacter is passed
        // along separately.
        ApplyMonsterDescription(true, battleStateData.playerCharacters[index], battleStateData.currentSelectCharacter);
    }

    protected void HideMonsterDescription()
    {
        ApplyMonsterDescription(false, null, battleStateData.currentSelectCharacter);
    }

    /// <summary>Shows the description of the skill index, hiding the others; -1 hides all.</summary>
    protected void ShowHideSkillDescription(int index)
    {
        // This passes straight through to ShowHideSkillDescriptionInternal.
        ShowHideSkillDescriptionInternal(index);
    }

    protected void ShowHideSkillDescriptionInternal(int index)
    {
        CharacterStateControl character = battleStateData.playerCharacters[battleStateData.currentSelectCharacter];
        // The count comes from the selected character's selectable skills. An index of -1 matches
        // no i, so every description is hidden.
        for (int i = 0; i < GetSelectableSkillIndexes(character).Length; i++)
        {
            ApplySkillDescriptionEnable(i, i == index);
        }
    }

#region cameras
    protected void PlayCameraMotionAction(CameraParams cameraParams, Transform target, bool isLoop, Action hideAction)
    {
        if (cameraParams != null)
        {
            // The motion is given the target transform as it is, which may be null.
            cameraParams.PlayCameraMotion(target);
        }
        // hideAction runs right after the motion starts, and it runs even when there are no camera
        // parameters.
        if (hideAction != null)
        {
            hideAction();
        }
    }

    protected void PlayCameraMotionAction(CameraParams cameraParams, CharacterStateControl target, Action hideAction = null)
    {
        // A missing target or a target without CharacterParams is turned into a null transform
        // instead of being dereferenced.
        PlayCameraMotionAction(cameraParams, (target != null && target.CharacterParams != null) ? target.CharacterParams.transform : null, false, hideAction);
    }

    protected void StopCameraMotionAction(CameraParams cameraParams)
    {
        if (cameraParams != null)
        {
            cameraParams.StopCameraMotion();
        }
    }

    /// <summary>Turns the command camera to the side aimed at, or to the character.</summary>
    protected void PlayTweenCameraMotion(TweenCameraTargetFunction tween, EffectTarget target, CharacterStateControl character = null)
    {
        if (tween == null)
        {
            return;
        }
        // Any target other than Enemy aims at the player characters.
        CharacterStateControl[] side = (target == EffectTarget.Enemy) ? battleStateData.enemies : battleStateData.playerCharacters;
        Vector3 centre = Vector3.zero;
        int count = 0;
        // A given character replaces the whole side, so the camera turns to that one character
        // alone.
        foreach (CharacterStateControl c in (character != null) ? new[] { character } : side)
        {
            if (c.CharacterParams != null)
            {
                centre += c.CharacterParams.transform.position;
                count++;
            }
        }
        // Characters without CharacterParams are not counted. When none remain, no tween is
        // played, which also keeps the average from dividing by zero.
        if (count > 0 && hierarchyData.camera3D != null)
        {
            Vector3 goal = centre / count;
            // The goal keeps the camera's own depth and moves it only in x and y. For example,
            // with enemies at (0,0,5) and (2,2,5) and the camera at z -10, the goal is (1,1,-10).
            goal.z = hierarchyData.camera3D.transform.position.z;
            tween.PlayTween(goal);
        }
    }

    protected void SetCameraLengthAction(TweenCameraTargetFunction tween)
    {
        if (tween != null)
        {
            // The tween's transition scale follows the play speed, for example 2 at double speed
            // or 0 while a menu is shown.
            tween.transitionScale = Time.timeScale;
        }
    }

    protected void StopTweenCameraMotionAction(TweenCameraTargetFunction tween)
    {
        if (tween != null)
        {
            tween.StopTween();
        }
    }
#endregion

#region characters
    /// <summary>
    /// Only dead characters that have CharacterParams are hidden; living ones keep their current
    /// active state.
    /// </summary>
    protected void HideDeadCharactersAction(CharacterStateControl[] characters)
    {
        foreach (CharacterStateControl c in characters)
        {
            if (c.isDied && c.CharacterParams != null)
            {
                c.CharacterParams.gameObject.SetActive(false);
            }
        }
    }

    protected void ShowAllCharactersAction(CharacterStateControl[] characters)
    {
        foreach (CharacterStateControl c in characters)
        {
            if (c.CharacterParams != null)
            {
                // Each character's object is made active exactly when that character is alive, so
                // dead characters stay hidden.
                c.CharacterParams.gameObject.SetActive(!c.isDied);
            }
        }
    }

    protected void PlayIdleAnimationActiveCharacterAction(CharacterStateControl[] characters)
    {
        // Characters that are hidden, such as dead ones after HideDeadCharactersAction, do not
        // receive the idle animation.
        PlayAnimation(characters, CharacterAnimationType.idle, c => c.CharacterParams.gameObject.activeSelf);
    }

    protected void PlayIdleAnimationCharactersAction(CharacterStateControl[] characters)
    {
        PlayAnimation(characters, CharacterAnimationType.idle, c => true);
    }

    protected void PlayIdleAnimationUndeadCharactersAction(CharacterStateControl[] characters)
    {
        PlayAnimation(characters, CharacterAnimationType.idle, c => !c.isDied);
    }

    protected void MotionResetAliveCharacterActionVoid(CharacterStateControl[] characters)
    {
        PlayIdleAnimationUndeadCharactersAction(characters);
    }

    /// <summary>
    /// CharacterParams is checked before the predicate is called, so predicates may safely read
    /// CharacterParams.
    /// </summary>
    private static void PlayAnimation(CharacterStateControl[] characters, CharacterAnimationType type, Func<CharacterStateControl, bool> where)
    {
        foreach (CharacterStateControl c in characters)
        {
            if (c.CharacterParams != null && where(c))
            {
                c.CharacterParams.PlayAnimation(type);
            }
        }
    }

    /// <summary>The centre of a character on the screen, as a viewport point.</summary>
    protected Vector3 GetCharacterCenterPosition2DFunction(CharacterStateControl character)
    {
        return ToViewport(character, 0.5f);
    }

    /// <summary>The place of a character's HUD above it, as a viewport point.</summary>
    protected Vector3 GetHUDCenterPosition2DFunction(CharacterStateControl character)
    {
        return ToViewport(character, 1.2f);
    }

    /// <summary>
    /// The world point is raised by centerHeight × height × 2. With centerHeight 1 at y 0, the body
    /// centre (0.5) is at y 1 and the HUD (1.2) is at y 2.4. Without a model or a camera, the
    /// result is the zero vector, which is the viewport's bottom-left corner.
    /// </summary>
    private Vector3 ToViewport(CharacterStateControl character, float height)
    {
        if (character.CharacterParams == null || hierarchyData.camera3D == null)
        {
            return Vector3.zero;
        }
        Vector3 position = character.CharacterParams.transform.position;
        position.y += character.CharacterParams.centerHeight * height * 2;
        return hierarchyData.camera3D.WorldToViewportPoint(position);
    }
#endregion

#region target markers
    /// <summary>How a character resists a skill: its attribute for damage, the ailment otherwise.</summary>
    protected static Strength GetSkillStrength(CharacterStateControl character, SkillStatus skill)
    {
        // Only the first affect effect decides. A damage skill is resisted by its attribute, and
        // any other type by that effect type. A missing character or skill, or a skill with no
        // effects, gives None.
        if (character == null || skill == null || skill.affectEffect.Count == 0)
        {
            return Strength.None;
        }
        AffectEffect type = skill.affectEffect[0].type;
        return (type == AffectEffect.Damage) ? character.tolerance.GetAttributeStrength(skill.attribute) : character.tolerance.GetAffectEffectStrength(type);
    }

    protected void SetManualSelectTarget(int index, bool isShow, CharacterStateControl character = null, SkillStatus skill = null)
    {
        // When called without a character and skill, the marker gets Strength.None.
        ApplyManualSelectTarget(index, isShow, GetSkillStrength(character, skill));
    }

    protected void SetTargetToleranceIcon(int index, bool isShow, CharacterStateControl character = null, SkillStatus skill = null)
    {
        ApplyTargetToleranceIcon(index, isShow, GetSkillStrength(character, skill));
    }

    protected void SetManualSelectTargetReposition(int index, CharacterStateControl character)
    {
        // The selection marker sits at the character's body centre, while the tolerance icon below
        // sits at HUD height above it.
        ApplyManualSelectTargetReposition(index, GetCharacterCenterPosition2DFunction(character));
    }

    protected void SetTargetToleranceIconReposition(int index, CharacterStateControl character)
    {
        ApplyTargetToleranceIconReposition(index, GetHUDCenterPosition2DFunction(character));
    }
#endregion

#region effects and sound
    protected void PlayAlwaysEffectAction(AlwaysEffectParams effect, AlwaysEffectState state)
    {
        if (effect != null)
        {
            effect.SetState(state);
        }
    }

    protected void TryPlaySE(AlwaysEffectParams effect, AlwaysEffectState state)
    {
        if (effect != null)
        {
            // The Out state plays the out sound, and every other state plays the in sound.
            PlaySE((state == AlwaysEffectState.Out) ? effect.outSeId : effect.inSeId);
        }
    }

    protected void TryPlayBGM(string bgmId)
    {
        // An empty id or a missing sound manager plays nothing, without any error.
        if (!string.IsNullOrEmpty(bgmId) && soundManager != null)
        {
            soundManager.PlayBGM(bgmId);
        }
    }

    protected void PlaySE(string seId)
    {
        if (!string.IsNullOrEmpty(seId) && soundManager != null)
        {
            soundManager.PlaySE(seId);
        }
    }

    /// <summary>Stops the hit effects still playing, and their sound with them.</summary>
    protected void StopHitEffectSE()
    {
        // Without a root, the loop runs over an empty array. GetComponentsInChildren by default
        // finds only active effects under the root, and includes the root itself.
        foreach (HitEffectParams effect in (hitEffectRoot != null) ? hitEffectRoot.GetComponentsInChildren<HitEffectParams>() : new HitEffectParams[0])
        {
            effect.StopAnimation();
        }
    }
#endregion
}
