using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's waves and rounds: their start and end, the hits and their effects, the deaths, the drops, poison,
/// revival and AP recovery.
/// </summary>
public partial class BattleStateMachine : MonoBehaviour
{
    /// <summary>Stones a continue takes, before the extra of each continue.</summary>
    protected const int ContinueDigiStoneNumber = 5;

    /// <summary>Stones the revival of one character takes.</summary>
    protected const int RevivalDigiStoneNumber = 1;

    private bool isBgmChanged;
    private bool isSkipWinnerAction;

    protected virtual IEnumerator WaitForCertainPeriodTimeAction(float time)
    {
        yield return new WaitForSeconds(time);
    }

    /// <summary>
    /// Puts the enemies of the wave on the field, at their spawn points, and starts the wave's music.
    /// </summary>
    protected void SetNextWave()
    {
        CharacterWaveReset(battleStateData.currentWaveNumber, false);
        battleStateData.currentRoundNumber = 0;
        battleStateData.currentWaveNumberGUI = battleStateData.currentWaveNumber + 1;
        isBgmChanged = false;
        TryPlayBGM(hierarchyData.batteWaves[battleStateData.currentWaveNumber].bgmId);
        ApplyWaveAndRound(battleStateData.currentWaveNumberGUI, battleStateData.currentRoundNumber);
    }

    /// <summary>
    /// The field of a wave: its enemies with their models, each player and enemy at its spawn point, their HUDs.
    /// </summary>
    protected void CharacterWaveReset(int wave, bool isRecover)
    {
        CharacterStateControl[] enemies = battleStateData.preloadEnemies[wave];
        battleStateData.enemies = enemies;
        Dictionary<string, int> copies = new Dictionary<string, int>();
        foreach (CharacterStateControl enemy in enemies)
        {
            string prefabId = enemy.enemyStatus.prefabId;
            copies[prefabId] = copies.ContainsKey(prefabId) ? copies[prefabId] + 1 : 0;
            enemy.CharacterParams = battleStateData.preloadEnemiesParams.GetObject(prefabId, copies[prefabId].ToString());
            enemy.CharacterParams.characterStateControl = enemy;
            enemy.CharacterParams.gameObject.SetActive(!enemy.isDied);
        }
        Transform spawnPoint = (enemies.Length > 0 && enemies.Length <= battleStateData.spawnPoints.Count) ? battleStateData.spawnPoints[enemies.Length - 1] : null;
        for (int i = 0; spawnPoint != null && i < enemies.Length; i++)
        {
            enemies[i].CharacterParams.transform.position = spawnPoint.Find("Enemies/" + i).position;
        }
        for (int i = 0; spawnPoint != null && i < battleStateData.playerCharacters.Length; i++)
        {
            Transform place = spawnPoint.Find("Players/" + i);
            if (place != null && battleStateData.playerCharacters[i].CharacterParams != null)
            {
                battleStateData.playerCharacters[i].CharacterParams.transform.position = place.position;
            }
        }
        bool[] bossFlag = hierarchyData.batteWaves[wave].enemiesBossFlag;
        for (int i = 0; i < battleStateData.maxCharacterLength; i++)
        {
            int enemyIndex = i - battleStateData.playerCharacters.Length;
            ApplyCharacterHudBoss(i, enemyIndex >= 0 && enemyIndex < bossFlag.Length && bossFlag[enemyIndex]);
        }
        CharacterHudResetAndUpdate(isRecover);
        CharacterWaveResetUI();
    }

    /// <summary>The start of a wave: its camera, each character coming in, the boss's entry.</summary>
    protected virtual IEnumerator BattleStartAction()
    {
        bool isBossWave = Array.IndexOf(hierarchyData.batteWaves[battleStateData.currentWaveNumber].enemiesBossFlag, true) >= 0;
        SetBattleState(isBossWave ? BattleState.BossStartAction : BattleState.StartAction);
        CameraParams cameraMotion = isBossWave ? battleStateData.bossBattleStartCameraMotion : battleStateData.battleStartCameraMotion;
        PlayCameraMotionAction(cameraMotion, battleStateData.stageSpawnPoint, false, null);
        CharacterStateControl[] characters = battleStateData.GetTotalCharacters();
        for (int i = 0; i < characters.Length && i < battleStateData.insertCharacterEffect.Length; i++)
        {
            if (!characters[i].isDied && characters[i].CharacterParams != null)
            {
                battleStateData.insertCharacterEffect[i].transform.position = characters[i].CharacterParams.transform.position;
                PlayAlwaysEffectAction(battleStateData.insertCharacterEffect[i], AlwaysEffectState.In);
            }
        }
        yield return StartCoroutine(WaitForCertainPeriodTimeAction(property.battleStartActionWaitSecond));
        foreach (AlwaysEffectParams effect in battleStateData.insertCharacterEffect)
        {
            PlayAlwaysEffectAction(effect, AlwaysEffectState.Out);
        }
        StopCameraMotionAction(cameraMotion);
    }

    /// <summary>
    /// The start of a round: its number, one round off every state, and the AP recovered at the end of the last
    /// shown on whom it came.
    /// </summary>
    protected virtual IEnumerator RoundStartAction()
    {
        SetBattleState(BattleState.RoundStartActions);
        battleStateData.currentRoundNumber++;
        ApplyWaveAndRound(battleStateData.currentWaveNumberGUI, battleStateData.currentRoundNumber);
        CharacterStateControl[] characters = battleStateData.GetTotalCharacters();
        for (int i = 0; i < characters.Length; i++)
        {
            characters[i].currentSufferState.RoundUpdate();
            if (i < battleStateData.isRoundStartApRevival.Length && battleStateData.isRoundStartApRevival[i] && characters[i].CharacterParams != null)
            {
                battleStateData.roundChangeApRevivalEffect[i].PlayAnimationTrigger(characters[i].CharacterParams.transform.position);
            }
        }
        yield return StartCoroutine(WaitForCertainPeriodTimeAction(property.roundStartActionWaitSecond));
        StopHitEffectSE();
    }

    /// <summary>A turn begins: the acting character's skill is named.</summary>
    protected virtual IEnumerator EnemyTurnStartAction(CharacterStateControl character)
    {
        if (character.isEnemy)
        {
            SetBattleState(BattleState.EnemyTurnAction);
            PlayCameraMotionAction(battleStateData.enemyTurnCameraMotion, character);
        }
        ApplySkillName(true, character.currentSkillStatus.name, character);
        PlaySE(character.currentSkillStatus.seId);
        yield return StartCoroutine(WaitForCertainPeriodTimeAction(property.skillAfterWaitSecond));
        StopCameraMotionAction(battleStateData.enemyTurnCameraMotion);
    }

    /// <summary>A skill's cut-in, with its camera, before it hits.</summary>
    protected virtual IEnumerator PlayInvocationEffectAction(CharacterStateControl attacker, CharacterStateControl[] characters)
    {
        InvocationEffectParams effect = attacker.currentSkillStatus.invocationEffectParams;
        if (effect == null)
        {
            yield break;
        }
        CameraParams cameraMotion = battleStateData.skillManualCameraMotion.GetObject(effect.cameraMotionId);
        PlayCameraMotionAction(cameraMotion, attacker);
        effect.gameObject.SetActive(true);
        yield return StartCoroutine(WaitForCertainPeriodTimeAction(effect.playSecond));
        effect.gameObject.SetActive(false);
        StopCameraMotionAction(cameraMotion);
    }

    /// <summary>An inherited skill's effect, on its targets, before it hits.</summary>
    protected virtual IEnumerator PlayPassiveEffectAction(CharacterStateControl attacker, CharacterStateControl[] targets, int targetLength, SkillStatus skill, AffectEffectProperty affectEffect)
    {
        foreach (PassiveEffectParams effect in skill.passiveEffectParams ?? new PassiveEffectParams[0])
        {
            effect.gameObject.SetActive(true);
            yield return StartCoroutine(WaitForCertainPeriodTimeAction(effect.playSecond));
            effect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each target hit shows the hit effect of the affect (of a damage hit, by how it met the target's tolerance) and
    /// plays its hit (or death) animation, then the interval passes.
    /// </summary>
    protected IEnumerator PlayHitAnimationAction(EffectNumbers numbers, int targetLength, CharacterStateControl[] targets, AffectEffect affect, float interval, bool[] onMiss, AffectEffectProperty affectEffect, bool isDamage)
    {
        for (int i = 0; i < targetLength && i < targets.Length; i++)
        {
            CharacterStateControl target = targets[i];
            if (onMiss[i] || target.CharacterParams == null)
            {
                continue;
            }
            HitEffectParams effect = GetHitEffect(affect, isDamage ? target.lastHitStrength : Strength.None, i);
            if (effect != null)
            {
                effect.PlayAnimationTrigger(target.CharacterParams.transform.position);
                PlaySE(effect.seId);
            }
            target.CharacterParams.PlayAnimation(target.isDied ? CharacterAnimationType.dead : CharacterAnimationType.hit);
        }
        yield return StartCoroutine(WaitForCertainPeriodTimeAction(interval));
    }

    /// <summary>One effect on one character, its animation, then the wait.</summary>
    protected IEnumerator PlayHitAnimationAction(CharacterStateControl character, HitEffectParams effect, float wait, bool onMiss, CharacterAnimationType animation, bool isAfterDeadCheck)
    {
        if (!onMiss && character.CharacterParams != null)
        {
            if (effect != null)
            {
                effect.PlayAnimationTrigger(character.CharacterParams.transform.position);
                PlaySE(effect.seId);
            }
            character.CharacterParams.PlayAnimation((isAfterDeadCheck && character.isDied) ? CharacterAnimationType.dead : animation);
        }
        yield return StartCoroutine(WaitForCertainPeriodTimeAction(wait));
    }

    private HitEffectParams GetHitEffect(AffectEffect affect, Strength strength, int index)
    {
        HitEffectParams[] effects;
        if (!battleStateData.hitEffects.TryGetValue(HitEffectKey(affect, strength), out effects) && !battleStateData.hitEffects.TryGetValue(HitEffectKey(affect, Strength.None), out effects))
        {
            return null;
        }
        return effects[index % effects.Length];
    }

    protected static string HitEffectKey(AffectEffect affect, Strength strength)
    {
        return affect + "/" + strength;
    }

    /// <summary>
    /// The dead play their death: an enemy its death effect (the boss its own), a player its button greyed out.
    /// </summary>
    protected void AfterEnemyDeadFunction(CharacterStateControl[] deadCharacters)
    {
        foreach (CharacterStateControl dead in deadCharacters)
        {
            if (dead.isDiedJustBefore)
            {
                continue;
            }
            dead.isDiedJustBefore = true;
            if (dead.CharacterParams == null)
            {
                continue;
            }
            dead.CharacterParams.PlayAnimation(CharacterAnimationType.dead);
            if (dead.isEnemy)
            {
                bool[] bossFlag = hierarchyData.batteWaves[battleStateData.currentWaveNumber].enemiesBossFlag;
                HitEffectParams[] effects = bossFlag[dead.myIndex] ? battleStateData.enemiesLastDeadEffect : battleStateData.enemiesDeathEffect;
                effects[dead.myIndex].PlayAnimationTrigger(dead.CharacterParams.transform.position);
            }
            else
            {
                foreach (HitEffectParams effect in dead.CharacterParams.GetDeadEffects())
                {
                    effect.PlayAnimationTrigger(dead.CharacterParams.transform.position);
                }
                ApplyMonsterButtonEnable(dead.myIndex, false, true);
            }
        }
    }

    /// <summary>
    /// Dead enemies drop what they carry: the items fly to their counters. The last value yielded stops the drops'
    /// sound.
    /// </summary>
    protected IEnumerator EnemiesItemDroppingFunction(CharacterStateControl[] deadCharacters)
    {
        List<Vector3> positions = new List<Vector3>();
        List<bool> isRare = new List<bool>();
        foreach (CharacterStateControl dead in deadCharacters)
        {
            if (!dead.isEnemy || dead.enemyStatus.dropItem == 0)
            {
                continue;
            }
            bool rare = dead.enemyStatus.dropItem == 2;
            AlwaysEffectParams effect = (rare ? battleStateData.droppingItemRareEffect : battleStateData.droppingItemNormalEffect)[dead.myIndex];
            PlayAlwaysEffectAction(effect, AlwaysEffectState.In);
            TryPlaySE(effect, AlwaysEffectState.In);
            positions.Add(GetCharacterCenterPosition2DFunction(dead));
            isRare.Add(rare);
            if (rare)
            {
                battleStateData.currentDroppedRareItem++;
            }
            else
            {
                battleStateData.currentDroppedNormalItem++;
            }
        }
        if (positions.Count == 0)
        {
            yield break;
        }
        yield return StartCoroutine(ApplyDroppedItemMove(positions.ToArray(), isRare.ToArray()));
        ApplyDroppedItemNumber(battleStateData.currentDroppedNormalItem, battleStateData.currentDroppedRareItem);
        Action stopDropSE = () =>
        {
            foreach (AlwaysEffectParams effect in battleStateData.droppingItemNormalEffect)
            {
                PlayAlwaysEffectAction(effect, AlwaysEffectState.Out);
            }
            foreach (AlwaysEffectParams effect in battleStateData.droppingItemRareEffect)
            {
                PlayAlwaysEffectAction(effect, AlwaysEffectState.Out);
            }
        };
        yield return stopDropSE;
    }

    /// <summary>The stage's own hazard after a turn; the battle's stages have none.</summary>
    protected virtual IEnumerator AreaRandomDamageHitFunction(CharacterStateControl character)
    {
        yield break;
    }

    /// <summary>
    /// After a turn: the dead are shown dead; with every enemy dead the next wave starts, or the battle is won on the
    /// last; with every player dead the battle goes to a continue if the stones pay for one, else it is lost.
    /// </summary>
    protected IEnumerator CharacterDeadCheckFunction(int[] apRevivals)
    {
        CharacterStateControl[] dead = Array.FindAll(battleStateData.GetTotalCharacters(), c => c.isDied && !c.isDiedJustBefore);
        AfterEnemyDeadFunction(dead);
        HideDeadCharactersAction(battleStateData.GetTotalCharacters());
        CharacterHudResetAndUpdate();
        if (battleStateData.GetCharactersDeath(true))
        {
            if (isLastBattle)
            {
                GetBattleFinishedLogData(true, isLastBattle, isBattleRetired);
                SetBattleState(BattleState.PlayerWinner);
            }
            else
            {
                battleStateData.currentWaveNumber++;
                SetBattleState(BattleState.NextBattle);
                StopAllCoroutines();
                StartCoroutine(WaveController());
            }
            yield break;
        }
        if (battleStateData.GetCharactersDeath(false))
        {
            int need = ContinueDigiStoneNumber + AdditionalConsumptionDigiStoneNumber * battleStateData.continueCount;
            if (hierarchyData.digiStoneNumber >= need)
            {
                ApplyDigiStoneNumber(hierarchyData.digiStoneNumber);
                ApplyContinueNeedDigiStone(need, hierarchyData.digiStoneNumber);
                SetBattleState(BattleState.Continue);
                StopAllCoroutines();
            }
            else
            {
                GetBattleFinishedLogData(false, isLastBattle, isBattleRetired);
                SetBattleState(BattleState.PlayerFailed);
            }
        }
    }

    /// <summary>
    /// The end of a round: every living character recovers one AP, one more after a critical hit; the next round
    /// shows who recovered.
    /// </summary>
    protected IEnumerator CharacterRevivalFunction(int[] apRevivals)
    {
        CharacterStateControl[] characters = battleStateData.GetTotalCharacters();
        for (int i = 0; i < characters.Length; i++)
        {
            if (characters[i].isDied)
            {
                continue;
            }
            int ap = characters[i].ap;
            characters[i].ap += CharacterStateControl.onUseRevivalMaxAp ? characters[i].maxAp : 1 + apRevivals[i];
            battleStateData.isRoundStartApRevival[i] = characters[i].ap > ap;
        }
        yield break;
    }

    /// <summary>
    /// The revivals reserved during the round: the characters come back with full HP. The last value yielded is
    /// whether every one came back.
    /// </summary>
    protected IEnumerator CharacterRevivalBeforeFunction(List<int> revivaledCharactersIndex)
    {
        SetBattleState(BattleState.RevivalCharacter);
        bool isAll = revivaledCharactersIndex.Count > 1;
        PlayCameraMotionAction(isAll ? battleStateData.revivalCharacterAllCameraMotion : battleStateData.revivalCharacterSimpleCameraMotion, battleStateData.stageSpawnPoint, false, null);
        bool isSuccess = true;
        foreach (int index in revivaledCharactersIndex)
        {
            CharacterStateControl character = battleStateData.playerCharacters[index];
            isSuccess &= character.isDied && battleStateData.isRevivalReservedCharacter[index];
            battleStateData.isRevivalReservedCharacter[index] = false;
            PlayAlwaysEffectAction(battleStateData.revivalReservedEffect[index], AlwaysEffectState.Out);
            character.Revival();
            if (character.CharacterParams != null)
            {
                character.CharacterParams.gameObject.SetActive(true);
            }
            ApplyMonsterButtonEnable(index, false, false);
            yield return StartCoroutine(PlayHitAnimationAction(character, battleStateData.revivalEffect[index], property.skillAfterWaitSecond, false, CharacterAnimationType.revival, false));
        }
        StopCameraMotionAction(battleStateData.revivalCharacterSimpleCameraMotion);
        StopCameraMotionAction(battleStateData.revivalCharacterAllCameraMotion);
        revivaledCharactersIndex.Clear();
        CharacterHudResetAndUpdate();
        yield return isSuccess;
    }

    /// <summary>
    /// The end of a round: the poisoned lose their poison's share of max HP, and the deaths are checked.
    /// </summary>
    protected IEnumerator OnHitPoisonDamageFunction()
    {
        List<CharacterStateControl> poisoned = new List<CharacterStateControl>(Array.FindAll(battleStateData.GetTotalCharacters(),
            c => !c.isDied && c.currentSufferState.FindSufferState(SufferStateProperty.SufferType.Poison)));
        if (poisoned.Count == 0)
        {
            yield break;
        }
        SetBattleState(BattleState.PoisonHit);
        PlayCameraMotionAction(battleStateData.poisonHitCameraMotion, battleStateData.stageSpawnPoint, false, null);
        List<Vector3> positions = new List<Vector3>();
        List<int> damage = new List<int>();
        foreach (CharacterStateControl character in poisoned)
        {
            int poison = Math.Max(1, character.maxHp * character.currentSufferState.onPoison.affectEffect.power / 100);
            character.hp -= poison;
            positions.Add(GetCharacterCenterPosition2DFunction(character));
            damage.Add(poison);
        }
        ApplyShowHitIcon(AffectEffect.Poison, poisoned.Count, positions.ToArray(), new bool[poisoned.Count], null, damage.ToArray());
        yield return StartCoroutine(PlayHitAnimationAction(EffectNumbers.All, poisoned.Count, poisoned.ToArray(), AffectEffect.Poison, property.multiHitIntervalWaitSecond, new bool[poisoned.Count], null, false));
        StopCameraMotionAction(battleStateData.poisonHitCameraMotion);
        ApplyHideHitIcon();
        yield return StartCoroutine(CharacterDeadCheckFunction(new int[battleStateData.GetTotalCharacters().Length]));
    }

    /// <summary>Once a boss is down to half its HP, the wave's music changes.</summary>
    protected IEnumerator OnHitDamageBgmChangeFunction()
    {
        BattleStateMachineInternal.BattleWave wave = hierarchyData.batteWaves[battleStateData.currentWaveNumber];
        for (int i = 0; !isBgmChanged && i < battleStateData.enemies.Length; i++)
        {
            CharacterStateControl enemy = battleStateData.enemies[i];
            if (wave.enemiesBossFlag[i] && enemy.hp * 2 <= enemy.maxHp && !string.IsNullOrEmpty(wave.changedBgmId))
            {
                isBgmChanged = true;
                TryPlayBGM(wave.changedBgmId);
            }
        }
        yield break;
    }

    /// <summary>The win: its camera and a wait that a tap can skip, then the guide's message if the battle has one.</summary>
    protected virtual IEnumerator PlayerWinnerAction()
    {
        isSkipWinnerAction = false;
        battleStateData.winCameraMotionInternalResources.SwitchCamera();
        PlayCameraMotionAction(battleStateData.playerWinnerCameraMotion, battleStateData.stageSpawnPoint, true, null);
        float end = Time.time + property.resultActionWaitSecond;
        while (!isSkipWinnerAction && Time.time < end)
        {
            yield return null;
        }
        StopCameraMotionAction(battleStateData.playerWinnerCameraMotion);
        if (hierarchyData.initialIntroductionMessage.Length > 0)
        {
            battleStateData.isShowInitialIntroduction = true;
            yield return StartCoroutine(ApplyShowInitialInduction(0));
        }
    }

    protected virtual IEnumerator PlayerFailedAction()
    {
        PlayCameraMotionAction(battleStateData.battleFailedCameraMotion, battleStateData.stageSpawnPoint, true, null);
        yield return StartCoroutine(WaitForCertainPeriodTimeAction(property.resultActionWaitSecond));
        StopCameraMotionAction(battleStateData.battleFailedCameraMotion);
    }
}
