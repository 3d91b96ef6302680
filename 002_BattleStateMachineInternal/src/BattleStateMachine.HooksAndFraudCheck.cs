/*
 * Supplies empty virtual hooks for battle UI and presentation, plus range checks on character
 * stats and damage values. A subclass overrides the hooks to do real work. Each private check
 * returns early when its value is inside an accepted range. Otherwise it calls a matching virtual
 * OutputLog method. By default that method appends a FraudDataLog to the shared
 * battleStateData.fraudDataLogs list and writes a Debug.Log line. FraudCheckCallApi takes an array
 * of such logs, but its base version ignores them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class BattleStateMachine : MonoBehaviour
{
#region protected methods
    /// <summary>
    /// The base versions of these hooks do nothing, so without a subclass override no counts,
    /// windows or area names are shown.
    /// </summary>
    protected virtual void ApplyDroppedItemNumber(int normalItems, int rareItems){}
    protected virtual void ApplyShowMenuWindow(bool isShow, bool isEnableRetire = true, Action onFinishedAction = null){}
    protected virtual void ApplyChipNumber(int gettedChipNumber){}
    protected virtual void ApplyExpNumber(int gettedExpNumber){}
    protected virtual void ApplyShowRetireWindow(bool isShow, Action onFinishedAction = null){}
    protected virtual void ApplyContinueNeedDigiStone(int needDigiStone, int currentDigistone){}
    protected virtual void ApplyDigiStoneNumber(int digiStoneNumber){}
    protected virtual void ApplyAreaName(string areaName){}
    protected virtual void ApplyShowHideHelpWindow(bool isShow, Action onFinishedAction = null){}
    protected virtual void ApplyTurnActionBarSwipeout(bool isReset){}
    /// <summary>
    /// The coroutine hooks end at once with yield break, so a caller that yields on them goes on
    /// without waiting.
    /// </summary>
    protected virtual IEnumerator ApplyDroppedItemMove(Vector3[] startPosition, bool[] isRare){yield break;}
    protected virtual void ApplyDroppedItemHide(){}
    protected virtual void ApplySpecificTrade(bool isShow = false){}
    protected virtual void ApplyShowSpecificTrade(){}
    protected virtual IEnumerator ApplyShowInitialInduction(int type){yield break;}

    /// <summary>
    /// Defaults to false, so no click on the UI is ever reported unless a subclass overrides this.
    /// </summary>
    protected virtual bool GetIsClickedUI()
	{
		return false;
    }
    protected virtual void ApplySetAlwaysUIColliders(bool isEnable){}
#endregion protected methods

#region private methods
    /// <summary>
    /// Logs only when both hp and maxHp are outside 0 to 9999. For example, hp 12000 with maxHp
    /// 5000 returns at the second check with no log, while hp -1 with maxHp 20000 is logged.
    /// </summary>
    private void FraudCheckOverflowMaxHp(CharacterStateControl character)
    {
        if ((character.hp >= 0) && (character.hp < 10000)) {
            return;
        }
        if ((character.maxHp >= 0) && (character.maxHp < 10000)) {
            return;
        }
        FraudCheckOverflowMaxHpOutputLog(character);
    }

    private void FraudCheckOverflowMaxSpeed(CharacterStateControl character)
    {
        // A speed outside 0 to 499 is still accepted when randomedSpeed exceeds it. Speed 600 with
        // randomedSpeed 650 passes, but speed 600 with randomedSpeed 600 is logged.
        if (((character.speed >= 0) && (character.speed < 500)) || (character.randomedSpeed > character.speed)) {
            return;
        }
        FraudCheckOverflowMaxSpeedOutputLog(character);
    }

    private void FraudCheckOverflowMaxStatus(CharacterStateControl character)
    {
        // Every stat is tested before logging, so a character with several stats out of range
        // still produces a single log entry. Level uses a tighter range of 0 to 89.
        bool isFraudulence = false;
        if ((character.attackPower < 0) || (character.attackPower >= 10000)) {
            isFraudulence = true;
        }
        if ((character.defencePower < 0) || (character.defencePower >= 10000)) {
            isFraudulence = true;
        }
        if ((character.specialAttackPower < 0) || (character.specialAttackPower >= 10000)) {
            isFraudulence = true;
        }
        if ((character.specialDefencePower < 0) || (character.specialDefencePower >= 10000)) {
            isFraudulence = true;
        }
        if ((character.level < 0) || (character.level >= 90)) {
            isFraudulence = true;
        }
        if ((character.luck < 0) || (character.luck >= 10000)) {
            isFraudulence = true;
        }
        if (isFraudulence) {
            FraudCheckOverflowMaxStatusOutputLog(character);
        }
    }

    private void FraudCheckMaximumAttackerDamage(int damage, CharacterStateControl character)
    {
        // The boundary is inclusive: exactly 40000 is logged, while 39999 is not.
        if (damage < 40000) {
            return;
        }
        FraudCheckMaximumAttackerDamageOutputLog(damage, character);
    }

    private void FraudCheckMinimumTargetDamage(int damage, CharacterStateControl character)
    {
        // Any damage of 3 or less is logged, including zero and negative values.
        if (damage > 3) {
            return;
        }
        FraudCheckMinimumTargetDamageOutputLog(damage, character);
    }

    /// <summary>
    /// The base version ignores the logs it is given and yields true once. Any sending of the logs
    /// has to come from an override.
    /// </summary>
    protected virtual IEnumerator FraudCheckCallApi(BattleStateMachineInternal.FraudDataLog[] fraudDataLogs)
    {
        yield return true;
    }

    protected virtual void FraudCheckOverflowMaxHpOutputLog(CharacterStateControl character)
    {
        // Overriding any of these OutputLog methods replaces the default recording as well as the
        // console line, so an override must add to fraudDataLogs itself if the entry should be
        // kept.
        this.battleStateData.fraudDataLogs.Add(
            new BattleStateMachineInternal.FraudDataLog(BattleStateMachineInternal.FraudDataType.OverflowMaxHp, character));
        Debug.Log("Overflow Max Hp: " + character.myIndex + " / " + character.name);
    }

    protected virtual void FraudCheckOverflowMaxSpeedOutputLog(CharacterStateControl character)
    {
        this.battleStateData.fraudDataLogs.Add(
            new BattleStateMachineInternal.FraudDataLog(BattleStateMachineInternal.FraudDataType.OverflowMaxSpeed, character));
        Debug.Log("Overflow Max Speed: " + character.myIndex + " / " + character.name);
    }

    protected virtual void FraudCheckOverflowMaxStatusOutputLog(CharacterStateControl character)
    {
        this.battleStateData.fraudDataLogs.Add(
            new BattleStateMachineInternal.FraudDataLog(BattleStateMachineInternal.FraudDataType.OverflowMaxStatus, character));
        Debug.Log("Overflow Max Status: " + character.myIndex + " / " + character.name);
    }

    protected virtual void FraudCheckMaximumAttackerDamageOutputLog(int damage, CharacterStateControl character)
    {
        // The damage-based log types also store the damage value in the FraudDataLog, unlike the
        // stat-based ones.
        this.battleStateData.fraudDataLogs.Add(
            new BattleStateMachineInternal.FraudDataLog(BattleStateMachineInternal.FraudDataType.MaximumAttackerDamage, character, damage));
        Debug.Log("Maximum Attacker Damage: " + damage + " / " + character.myIndex + " / " + character.name);
    }

    protected virtual void FraudCheckMinimumTargetDamageOutputLog(int damage, CharacterStateControl character)
    {
        this.battleStateData.fraudDataLogs.Add(
            new BattleStateMachineInternal.FraudDataLog(BattleStateMachineInternal.FraudDataType.MinimumTargetDamage, character, damage));
        Debug.Log("Minimum Target Damage: " + damage + " / " + character.myIndex + " / " + character.name);
    }
#endregion private methods
}
