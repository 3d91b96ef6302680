/*
 * Runs a Unity battle as a state machine. SetBattleState stores the new state, raises isAwake and
 * calls Update at once. On that first pass Update stops the running coroutines and starts the one
 * tied to the new state. Coroutines hand control on by calling SetBattleState when they finish.
 * RoundStartToRoundEnd ends by setting RoundStart again, so one round is played per run until
 * another state, such as PlayerWinner or PlayerFailed, is set. The back key is sampled in Update
 * only on screens that allow it and is handled in LateUpdate, which also runs one queued callback.
 * Virtual hooks let a subclass add saving, loading, recovery and UI steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;
using UnityExtension;

public partial class BattleStateMachine : MonoBehaviour
{
    protected const int AdditionalConsumptionDigiStoneNumber = 2;
    /// <summary>
    /// Auto play keeps its AP when the chosen skill's needAp is above this value. With needAp 3 it
    /// pools, since 3 &gt; 2. With needAp 2 it can use the skill.
    /// </summary>
    private const int AutoPlayApSieveThreshold = 2;
    private const string deathHitEffectId = "deathHitEffect";
    private const string revivalHitEffectId = "revivalHitEffect";
    private const string characterRootName = "CharacterRoot";
    private const string skillEffectRootName = "SkillEffectRoot";
    private const string stageRootName = "StageRoot";
    private const string spawnPointRootName = "SpawnPointRoot";
    private const string cameraMotionRootName = "CameraMotionRoot";
    private const string hitEffectRootName = "HitEffectRoot";
    private const string alwaysEffectRootName = "AlwaysEffectRoot";
    private const string BattleInternalResourcesRootName = "BattleInternalResourcesRoot";

    /// <summary>
    /// Scene loaded by BattleEndFunction after cleanup. It is static, so one value applies to every
    /// instance.
    /// </summary>
    public static string reloadBattleSceneName = "Battle";
    /// <summary>
    /// Set to the newest instance in InitializeTrigger, which runs from Awake.
    /// </summary>
    public static BattleStateMachine current;

    /// <summary>
    /// Cleared on each round start in RoundStartToRoundEnd.
    /// </summary>
    protected bool CalledBattleStartAction;
    private System.Action hideCharacter;
    protected bool DialogOpenCloseWaitFlag;
    private SoundMng _soundManager;
    private IEnumerator stopHitAnimation;
    protected Transform characterRoot;
    protected Transform skillEffectRoot;
    protected Transform stageRoot;
    protected Transform spawnPointRoot;
    protected Transform cameraMotionRoot;
    protected Transform hitEffectRoot;
    protected Transform alwaysEffectRoot;
    protected Transform BattleInternalResourcesRoot;
    private bool previousFullMemory;
    private GameObject previousLoadPassiveEffect;
    private string previousLoadPassiveEffectId;
    protected Dictionary<string, HitEffectParams[]> hitEffectObject = new Dictionary<string, HitEffectParams[]>();
    protected Dictionary<string, HitEffectParams> hitEffectObjectTotal = new Dictionary<string, HitEffectParams>();
    protected List<string> effectSe = new List<string>();
    private GameObject previousLoadHitEffect;
    private string previousLoadHitEffectId;
    protected Dictionary<string, CameraParams> cameraParamsObject = new Dictionary<string, CameraParams>();
    protected bool isLayerGetted;
    protected int characterlayer;
    private GameObject previousLoadCharacter;
    private string previousLoadCharacterId;
    private GameObject previousLoadAlwaysEffect;
    private string previousLoadAlwaysEffectId;

    /// <summary>
    /// Read-only view of battleState. Changes should go through SetBattleState so the matching
    /// coroutine starts.
    /// </summary>
    public BattleStateMachine.BattleState currentBattleState
    {
        get
        {
            return battleState;
        }
    }

    public BattleStateMachineInternal.BattleStateHierarchyData hierarchyData
    {
        get
        {
            return _hierarchyData;
        }
    }

    public BattleStateMachineInternal.BattleStateMachineProperty property
    {
        get
        {
            return _property;
        }
    }

    protected SoundMng soundManager
    {
        get
        {
            return _soundManager;
        }
    }

    /// <summary>
    /// Skill id of the basic attack. Auto play and enemy AI fall back to it when no other skill
    /// fits.
    /// </summary>
    protected virtual string publicAttackSkillId { get { return "public_attack"; } }

    /// <summary>
    /// Defaults to the number of introduction messages in hierarchyData.
    /// </summary>
    protected virtual int maxInitialIntroductionIndex { get { return hierarchyData.initialIntroductionMessage.Length; } }

    /// <summary>
    /// 途中参加チェック
    /// </summary>
    protected virtual IEnumerator CheckRecover(Action<bool> callback = null) { yield break; }

    /// <summary>
    /// Runtime battle data shared by every coroutine here: characters, camera motions, window
    /// flags, turn counters and revival flags.
    /// </summary>
    [SerializeField]
    protected BattleStateMachineInternal.BattleStateData battleStateData;

    /// <summary>
    /// Starts in Initialize with isAwake set, so the first Update pass starts the Initialize
    /// coroutine. Unity may replace serialized fields set here with deserialized values.
    /// </summary>
    public BattleStateMachine()
    {
        battleState = BattleState.Initialize;
        isAwake = true;
        onEnableBackKeySystem = true;
        battleStateData = new BattleStateMachineInternal.BattleStateData();
        _hierarchyData = new BattleStateMachineInternal.BattleStateHierarchyData();
        _property = new BattleStateMachineInternal.BattleStateMachineProperty();
    }

    [SerializeField]
    protected BattleStateMachine.BattleState battleState;

    /// <summary>
    /// FormerlySerializedAs keeps data that was saved under the older field name.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("hierarchyData")]
    private BattleStateMachineInternal.BattleStateHierarchyData _hierarchyData;

    [SerializeField]
    [FormerlySerializedAs("propety")]
    protected BattleStateMachineInternal.BattleStateMachineProperty _property;

    /// <summary>
    /// Empty hook. SetBattleState calls it on RoundStart and PlayerWinner, and RoundStartToRoundEnd
    /// calls it after a revival.
    /// </summary>
    protected virtual void Save() { }

    /// <summary>
    /// Empty hook, called by BattleStartActionFunction only when isMustLoad is set.
    /// </summary>
    protected virtual void Load() { }

    /// <summary>
    /// Changes state and starts its work in the same call, because Update is invoked directly.
    /// Update stops all coroutines for the coroutine-driven states, including the caller. For
    /// example, RoundStartToRoundEnd's final SetBattleState(RoundStart) stops that run and starts a
    /// fresh one. isRecover skips the RoundStart save after a load.
    /// </summary>
    protected void SetBattleState(BattleStateMachine.BattleState state, bool isRecover = false)
    {
        // && binds tighter than ||, so Save runs for RoundStart only when not recovering, and for
        // PlayerWinner in either case.
        if (!isRecover && state == BattleStateMachine.BattleState.RoundStart || state == BattleStateMachine.BattleState.PlayerWinner)
            Save();
        // ApplySetBattleState receives the old state before battleState is overwritten.
        ApplySetBattleState(battleState, state);
        isAwake = true;
        battleState = state;
        // These states show the always-on battle screen. The back key is only sampled while
        // isShowAlwaysScreen is true.
        if (state == BattleStateMachine.BattleState.SkillSelects
            || state == BattleStateMachine.BattleState.RoundStart
            || state == BattleStateMachine.BattleState.RoundActions
            || state == BattleStateMachine.BattleState.EnemyTurnAction
            || state == BattleStateMachine.BattleState.IsWarning
            || state == BattleStateMachine.BattleState.PoisonHit
            || state == BattleStateMachine.BattleState.RevivalCharacter
            || state == BattleStateMachine.BattleState.RoundStartActions
            || state == BattleStateMachine.BattleState.Continue)
            isShowAlwaysScreen = true;
        else
            isShowAlwaysScreen = false;
        Update();
    }

    /// <summary>
    /// Holds a single callback slot. A second call before LateUpdate replaces the first, and
    /// LateUpdate runs the callback once and then clears it.
    /// </summary>
    protected void SendLateUpdate(System.Action function)
    {
        lateUpdateFunc = function;
    }

    /// <summary>
    /// Sets the global current, loads action properties, and copies two hierarchy flags into static
    /// switches on CharacterStateControl and SkillStatus. Those switches are shared by every
    /// instance.
    /// </summary>
    protected virtual void InitializeTrigger()
    {
        current = this;
        _property = BattleStateMachineInternal.BattleActionProperties.GetProperties();

        if (hierarchyData.onApRevivalMax)
            CharacterStateControl.onUseRevivalMaxAp = true;
        else
            CharacterStateControl.onUseRevivalMaxAp = false;

        if (hierarchyData.onHitRate100Percent)
            SkillStatus.onHitRate100Percent = true;
        else
            SkillStatus.onHitRate100Percent = false;
    }

    private void Awake()
    {
        InitializeTrigger();
    }

    /// <summary>
    /// Makes BattleTrigger run at most once per instance.
    /// </summary>
    private bool onCalledBattleTrigger;

    /// <summary>
    /// Starts the battle once. It sets Static first, so SetBattleState reports the change as Static
    /// to Initialize. ApplySetBattleState is then called again with Initialize for both arguments.
    /// </summary>
    public void BattleTrigger()
    {
        if (onCalledBattleTrigger)
            return;

        onCalledBattleTrigger = true;

        battleState = BattleStateMachine.BattleState.Static;
        SetPlaySpeed(false, false);
        // When no SoundMng instance exists, one is added to this GameObject before the instance is
        // read.
        if (SoundMng.Instance() == null)
        {
            SoundMng soundManager = gameObject.AddComponent<SoundMng>();
            soundManager.Initialize();
        }
        this._soundManager = SoundMng.Instance();
        // Records the BGM volume before the battle starts.
        battleStateData.pauseBgmVolume = soundManager.VolumeBGM;
        SetBattleState(BattleStateMachine.BattleState.Initialize);
        ApplySetBattleState(battleState, battleState);
    }

    /// <summary>
    /// True right after a state change; Update consumes it on its next pass.
    /// </summary>
    bool isAwake;

    protected virtual IEnumerator BeforeInitializeUI() { yield break; }

    protected virtual IEnumerator AfterInitializeUI() { yield break; }

    protected virtual void RemoveAllCachedUI() { }

    protected virtual void CharacterWaveResetUI() { }

    bool onRecover;
    private bool isBattleRetired;

    /// <summary>
    /// Dispatches work for the current state once per change, then checks the back key. The copy in
    /// tempIsAwake keeps the back key from being read on the same pass that handled a state change.
    /// </summary>
    private void Update()
    {
        var tempIsAwake = isAwake;
        switch (battleState)
        {
            case BattleStateMachine.BattleState.Initialize:
                if (isAwake)
                {
                    // Stopping all coroutines first ensures only one state coroutine runs at a
                    // time.
                    StopAllCoroutines();
                    StartCoroutine(Initialize());
                    isAwake = false;
                }
                break;
            case BattleStateMachine.BattleState.RoundStart:
                if (isAwake)
                {
                    StopAllCoroutines();
                    StartCoroutine(RoundStartToRoundEnd());
                    isAwake = false;
                }
                break;
            case BattleStateMachine.BattleState.PlayerWinner:
                if (isAwake)
                {
                    StopAllCoroutines();
                    StartCoroutine(PlayerWinnerActionFunction());
                    isAwake = false;
                }
                break;
            case BattleStateMachine.BattleState.PlayerFailed:
                if (isAwake)
                {
                    StopAllCoroutines();
                    StartCoroutine(PlayerFailedActionFunction());
                    isAwake = false;
                }
                break;
            // Continue only plays a menu sound; no coroutine is started.
            case BattleStateMachine.BattleState.Continue:
                if (isAwake)
                {
                    SoundPlayer.PlayMenuOpen();
                    isAwake = false;
                }
                break;
            case BattleStateMachine.BattleState.Fadeout:
                if (isAwake)
                {
                    BattleEndFunction();
                    isAwake = false;
                }
                break;
            // Other states only consume the flag, so a later change can raise it again.
            default:
                if (isAwake)
                    isAwake = false;
                break;
        }

        if (tempIsAwake)
            return;

        if (!isShowAlwaysScreen)
            return;

        // Input is ignored unless the hierarchy setting and the runtime switch both allow it and
        // no dialog is mid-transition.
        if (!hierarchyData.onEnableBackKey)
            return;

        if (!onEnableBackKeySystem)
            return;

        if (DialogOpenCloseWaitFlag)
            return;

        // Keeps one press per frame; LateUpdate resets the flag.
        if (isSetBackKey)
            return;

        // On Android, Unity reports the system back button as Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
            isSetBackKey = true;
    }

    /// <summary>
    /// Releases cached objects of the state data, hierarchy and UI, then the audio. Called before
    /// the scene reloads.
    /// </summary>
    protected void BattleEndResourcesCleaning()
    {
        battleStateData.RemoveAllCachedObjects();
        hierarchyData.RemoveAllCachedObjects();
        RemoveAllCachedUI();
        soundManager.ReleaseAudio();
    }

    /// <summary>
    /// Unloads assets with no references and forces a garbage collection.
    /// </summary>
    private void BattleWaveChangeResourcesCleaning()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    /// <summary>
    /// Cleans resources, then reloads the battle scene asynchronously by reloadBattleSceneName.
    /// </summary>
    protected virtual void BattleEndFunction()
    {
        BattleEndResourcesCleaning();
        Application.LoadLevelAsync(reloadBattleSceneName);
    }

    /// <summary>
    /// Runs after every Update. It executes the queued callback once, then the back-key action.
    /// isSetBackKey is cleared each frame, so a press is never carried over.
    /// </summary>
    private void LateUpdate()
    {
        if (lateUpdateFunc != null)
        {
            lateUpdateFunc();
            lateUpdateFunc = null;
        }
        if (isSetBackKey)
            UpdateBackKeyFunction();
        isSetBackKey = false;
    }

    private bool isShowAlwaysScreen;
    protected bool onEnableBackKeySystem;
    private bool isSetBackKey;

    Action lateUpdateFunc;

    /// <summary>
    /// Handles one back press in priority order: help, retire window, revival window, initial
    /// introduction, then menu toggle. Only the first open window is closed.
    /// </summary>
    private void UpdateBackKeyFunction()
    {
        if (battleStateData.isShowHelp)
        {
            OnHideHelp();
            return;
        }
        if (battleStateData.isShowRetireWindow)
        {
            OnCancelRetire();
            return;
        }
        if (battleStateData.isShowRevivalWindow)
        {
            OnCancelCharacterRevival();
            return;
        }
        if (battleStateData.isShowInitialIntroduction)
        {
            OnCloseInitialInduction();
            return;
        }
        // When the menu cannot be shown, a back press with no other window open does nothing.
        if (battleStateData.isImpossibleShowMenu)
            return;
        if (!battleStateData.isShowMenuWindow)
        {
            OnShowMenu();
            return;
        }
        OnHideMenu();
    }

    protected virtual void GetBattleFinishedLogData(bool onWin, bool onSlipOutBattle, bool isRetire) { }

    /// <summary>
    /// Prepares the next wave (item counts, play speed, HUD, wave data) and then runs the battle
    /// start sequence.
    /// </summary>
    private IEnumerator WaveController()
    {
        ApplyDroppedItemNumber(battleStateData.currentDroppedNormalItem, battleStateData.currentDroppedRareItem);
        SetPlaySpeed(hierarchyData.on2xSpeedPlay, battleStateData.isShowMenuWindow);
        HideCharacterHUDFunction();
        SetNextWave();
        //わざわざ打ってるのは各ウェーブへの移行時に明滅するので打ち直して同期する
        PlayIdleAnimationUndeadCharactersAction(battleStateData.playerCharacters);
        PlayIdleAnimationUndeadCharactersAction(battleStateData.enemies);
        yield return StartCoroutine(BattleStartActionFunction());
    }

    /// <summary>
    /// Plays one round. It sends pending fraud logs, finishes a pending revival, and sorts living
    /// and dead characters by randomized speed. It then gives each living character a turn (command
    /// select, freeze handling, skill, death check), applies poison, BGM and revival steps, and
    /// restarts itself through SetBattleState(RoundStart).
    /// </summary>
    private IEnumerator RoundStartToRoundEnd()
    {
        SetMenuAuto2xButtonEnabled(false);
        PlayCameraMotionAction(battleStateData.roundStartCameraMotion, battleStateData.stageSpawnPoint, true, null);

        // The API coroutine is stepped by hand so that its final Current, a bool, can be read
        // afterwards. A failed call is only logged, and the logs are cleared either way.
        if (battleStateData.fraudDataLogs.Count > 0)
        {
            var fraudCheck = FraudCheckCallApi(battleStateData.fraudDataLogs.ToArray());
            while (fraudCheck.MoveNext())
                yield return fraudCheck.Current;
            var result = (bool)fraudCheck.Current;
            if (!result)
                Debug.LogError("不正チェック通信失敗.");
            battleStateData.fraudDataLogs.Clear();
        }

        // A revival that returns false ends the battle as PlayerFailed before any turn is played.
        if (battleStateData.isRunnedRevivalFunction)
        {
            var result = CharacterRevivalBeforeFunction(battleStateData.revivaledCharactersIndex);
            while (result.MoveNext())
                yield return result.Current;
            if (!(bool)result.Current)
            {
                SetBattleState(BattleStateMachine.BattleState.PlayerFailed);
                yield break;
            }
            battleStateData.isRunnedRevivalFunction = false;
            Save();
        }

        SetMenuAuto2xButtonEnabled(true);

        RoundStartInitMulti();

        // Revival text is shown from the round's AP and HP flags, which are cleared after
        // RoundStartAction so they appear only once.
        ApplyRoundStartRevivalText(!BoolExtension.AllMachValue(false, battleStateData.isRoundStartApRevival), !BoolExtension.AllMachValue(false, battleStateData.isRoundStartHpRevival));

        yield return StartCoroutine(RoundStartAction());

        for (var i = 0; i < battleStateData.isRoundStartApRevival.Length; i++)
            battleStateData.isRoundStartApRevival[i] = false;
        for (var i = 0; i < battleStateData.isRoundStartHpRevival.Length; i++)
            battleStateData.isRoundStartHpRevival[i] = false;
        CalledBattleStartAction = false;
        // isSelectSkill -1 together with a null target marks "no command chosen yet" for every
        // character.
        for (var i = 0; i < battleStateData.playerCharacters.Length; i++)
        {
            battleStateData.playerCharacters[i].targetCharacter = null;
            battleStateData.playerCharacters[i].isSelectSkill = -1;
            FraudCheckOverflowMaxStatus(battleStateData.playerCharacters[i]);
        }
        for (var i = 0; i < battleStateData.enemies.Length; i++)
        {
            battleStateData.enemies[i].targetCharacter = null;
            battleStateData.enemies[i].isSelectSkill = -1;
            FraudCheckOverflowMaxStatus(battleStateData.enemies[i]);
        }

        //マルチ時乱数シードが揃うのを待ってソートする
        yield return StartCoroutine(WaitRandomSeedSync());
        List<CharacterStateControl> sortedCharacters = new List<CharacterStateControl>(battleStateData.GetTotalCharacters());
        foreach (CharacterStateControl c in sortedCharacters)
        {
            // Speeds are randomized only when enabled and not on the first round after a load, so
            // the restored order is kept. onRecover is then cleared, so this applies to that round
            // only.
            c.SpeedRandomize(hierarchyData.onEnableRandomValue && !onRecover);
            FraudCheckOverflowMaxSpeed(c);
        }
        onRecover = false;
        // The order comes from SortedSpeedEnemyPriority; currentTurnNumber restarts at 0 for the
        // new order.
        sortedCharacters = new List<CharacterStateControl>(CharacterStateControl.SortedSpeedEnemyPriority(sortedCharacters.ToArray()));
        battleStateData.currentTurnNumber = 0;
        battleStateData.SetOrderInSortedCharacter(sortedCharacters);
        PlayIdleAnimationUndeadCharactersAction(battleStateData.GetTotalCharacters());
        CameraParams cameraMotion = null;
        bool unUsedRotateCamera = true;
        // apRevivals is indexed by a character's position in searchCharacters (the unsorted total
        // list), not by turn order. CharacterDeadCheckFunction and CharacterRevivalFunction
        // receive the same array.
        int[] apRevivals = new int[sortedCharacters.Count];
        List<CharacterStateControl> searchCharacters = new List<CharacterStateControl>(battleStateData.GetTotalCharacters());
        for (var sortedIndex = 0; sortedIndex < sortedCharacters.Count; sortedIndex++)
        {
            TurnStartInitMulti();
            // A dead character is skipped without advancing currentTurnNumber.
            if (sortedCharacters[sortedIndex].isDied)
                continue;
            FraudCheckOverflowMaxHp(sortedCharacters[sortedIndex]);
            PlayIdleAnimationUndeadCharactersAction(sortedCharacters.ToArray());
            CharacterStateControl sortedCharacter = sortedCharacters[sortedIndex];
            battleStateData.currentActiveCharacter = sortedIndex;
            battleStateData.onSkillTrigger = false;

            bool onSkipCharacterSelect = false;
            bool onFreeze = false;

            bool onStun = false, onSleep = false, onParalysis = false, onPowerCharge = false;

            //凍結系の状態異常キャラクターの場合はコマンド選択をスキップ
            if (sortedCharacter.currentSufferState.FindSufferState(SufferStateProperty.SufferType.Stun))
            {
                onSkipCharacterSelect = true;
                onStun = true;
                onFreeze = true;
                sortedCharacter.currentSufferState.RemoveSufferState(SufferStateProperty.SufferType.Stun);
            }
            if (sortedCharacter.currentSufferState.FindSufferState(SufferStateProperty.SufferType.Sleep))
            {
                onSkipCharacterSelect = true;
                onSleep = true;
                onFreeze = true;
            }
            if (sortedCharacter.currentSufferState.FindSufferState(SufferStateProperty.SufferType.PowerCharge))
            {
                //パワーチャージ中は即時攻撃と予定時間後の強力な攻撃を予定通りに行い、
                //どちらも行ったのであれば凍結させる
                onPowerCharge = true;
                // The character is frozen when a power charge is active and
                // OnInvocationPowerChargeAttack is false.
                if (!sortedCharacter.currentSufferState.onPowerCharge.OnInvocationPowerChargeAttack)
                {
                    onSkipCharacterSelect = true;
                    onFreeze = true;
                }
            }

            // Players pick a command on their own turn or wait for the other players' Attack
            // message. Enemies first sync their turn, then the AI chooses.
            if (!onSkipCharacterSelect)
            {
                if (!sortedCharacter.isEnemy)
                {
                    bool isAttacker = CheckMyTurn(sortedCharacter);
                    if (isAttacker)
                        yield return StartCoroutine(PlayerCharacterAndSkillSelectFunction(sortedCharacter, unUsedRotateCamera));
                    else
                        yield return StartCoroutine(WaitAllPlayers(TCPMessageType.Attack));

                    // The rotating command camera is used only for the first player selection of
                    // the round.
                    unUsedRotateCamera = false;
                }
                else
                {
                    yield return StartCoroutine(WaitEnemyTurnSync());
                    EnemyAICharacterAndSkillSelectFunction(sortedCharacter);
                }
            }

            HideCharacterHUDFunction();

            // Paralysis is checked after command selection, so a command can be chosen and then
            // lost to a freeze.
            if (sortedCharacter.currentSufferState.FindSufferState(SufferStateProperty.SufferType.Paralysis))
                if (sortedCharacter.currentSufferState.onParalysis.GetOccurrenceFreeze())
                {
                    onFreeze = true;
                    onParalysis = true;
                }

            // Confusion replaces the chosen target with random picks from this round's characters.
            // The loop accepts a pick only when GetShouldBeChosenTarget returns false for it and
            // it is alive.
            if (sortedCharacter.currentSufferState.FindSufferState(SufferStateProperty.SufferType.Confusion))
                if (sortedCharacter.currentSufferState.onConfusion.GetOccurrenceFreeze())
                {
                    //混乱ターゲット選択上書き
                    do
                        sortedCharacter.targetCharacter = sortedCharacters[UnityEngine.Random.Range(0, sortedCharacters.Count)];
                    while (sortedCharacter.currentSkillStatus.GetShouldBeChosenTarget(sortedCharacter, sortedCharacter.targetCharacter) || sortedCharacter.targetCharacter.isDied);
                }

            // A frozen character only shows a warning for each state that applies, idles under the
            // incapacitation camera for freezeActionWaitSecond, and does not act.
            if (onFreeze)
            {
                if (onParalysis)
                    ApplyWarning(SufferStateProperty.SufferType.Paralysis, sortedCharacter);

                if (onSleep)
                    ApplyWarning(SufferStateProperty.SufferType.Sleep, sortedCharacter);

                if (onStun)
                    ApplyWarning(SufferStateProperty.SufferType.Stun, sortedCharacter);

                if (onPowerCharge)
                    ApplyWarning(SufferStateProperty.SufferType.PowerCharge, sortedCharacter);

                SetBattleState(BattleStateMachine.BattleState.IsWarning);
                cameraMotion = battleStateData.behavioralIncapacitationCameraMotion;
                PlayIdleAnimationCharactersAction(new CharacterStateControl[] { sortedCharacter });
                PlayCameraMotionAction(cameraMotion, sortedCharacter);
                yield return StartCoroutine(WaitForCertainPeriodTimeAction(property.freezeActionWaitSecond));
                StopCameraMotionAction(cameraMotion);
            }
            else
            {
                //行動
                sortedCharacter.currentSkillStatus.OnAttackUseAttackerAp(sortedCharacter);

                // The acting path: AP has been spent, then the enemy-turn action runs and the
                // state moves to RoundActions.
                yield return StartCoroutine(EnemyTurnStartAction(sortedCharacter));
                SetBattleState(BattleStateMachine.BattleState.RoundActions);

                // isInvocationEffectPlaying is true only while a Deathblow's invocation effect
                // plays.
                if (sortedCharacter.currentSkillStatus.skillType == SkillType.Deathblow)
                {
                    battleStateData.isInvocationEffectPlaying = true;
                }

                SetPlaySpeed(hierarchyData.on2xSpeedPlay, battleStateData.isShowMenuWindow);
                ApplyTurnActionBarSwipeout(true);
                yield return StartCoroutine(PlayInvocationEffectAction(sortedCharacter, sortedCharacters.ToArray()));

                if (sortedCharacter.currentSkillStatus.skillType == SkillType.Deathblow)
                {
                    battleStateData.isInvocationEffectPlaying = false;
                }

                SetPlaySpeed(hierarchyData.on2xSpeedPlay, battleStateData.isShowMenuWindow);

                if (!sortedCharacter.isEnemy)
                {
                    //他端末の戦闘画面復帰時の演出用に添え字を記録
                    battleStateData.lastAttackPlayerCharacterIndex = sortedCharacter.myIndex;
                }

                ApplyTurnActionBarSwipeout(false);
                CharacterHudResetAndUpdate(false);
                // The coroutine is kept in a variable so that its last yielded value, a bool
                // marking an AP revival reservation, can be read after StartCoroutine completes.
                var coroutine = SkillDetailsFunction(sortedCharacter);
                yield return StartCoroutine(coroutine);

                //ARを溜める効果のスキルの順番が保存されるリストのindex
                bool isApRevivalReserve = (bool)coroutine.Current;
                // Stores 1 for a reservation and 0 otherwise, at the character's slot in
                // searchCharacters.
                apRevivals[searchCharacters.IndexOf(sortedCharacter)] = isApRevivalReserve ? 1 : 0;

                yield return StartCoroutine(AreaRandomDamageHitFunction(sortedCharacter));
            }
            ApplySkillName(false, string.Empty);

            HideCharacterHUDFunction();

            // Deaths are checked after every turn, not only at round end.
            yield return StartCoroutine(CharacterDeadCheckFunction(apRevivals));

            // Advances the turn counter and refreshes the order state, so later UI reflects the
            // next actor.
            battleStateData.currentTurnNumber++;
            battleStateData.SetOrderInSortedCharacter(sortedCharacters);
        }

        // After all turns: poison damage, a possible BGM change, then revivals using apRevivals.
        yield return StartCoroutine(OnHitPoisonDamageFunction());

        yield return StartCoroutine(OnHitDamageBgmChangeFunction());

        yield return StartCoroutine(CharacterRevivalFunction(apRevivals));

        SetBattleState(BattleStateMachine.BattleState.RoundStart);
    }

    /// <summary>
    /// When set, BattleStartActionFunction restores a saved battle instead of playing the start
    /// sequence; it is cleared on use.
    /// </summary>
    bool isMustLoad;

    /// <summary>
    /// Normal speed is restored before the win sequence, and the scene then fades out.
    /// </summary>
    protected virtual IEnumerator PlayerWinnerActionFunction()
    {
        SetPlaySpeed(false, false);
        yield return StartCoroutine(PlayerWinnerAction());
        SetBattleState(BattleStateMachine.BattleState.Fadeout);
    }

    /// <summary>
    /// Plays the out effect for every reserved revival, but its sound only for the first one, so
    /// overlapping sounds are avoided.
    /// </summary>
    private IEnumerator PlayerFailedActionFunction()
    {
        bool isRevivalFail = true;
        for (int i = 0; i < battleStateData.playerCharacters.Length; i++)
        {
            if (battleStateData.isRevivalReservedCharacter[i])
            {
                PlayAlwaysEffectAction(battleStateData.revivalReservedEffect[i], AlwaysEffectState.Out);
                if (isRevivalFail)
                {
                    TryPlaySE(battleStateData.revivalReservedEffect[i], AlwaysEffectState.Out);
                }
                isRevivalFail = false;
            }
        }
        yield return StartCoroutine(PlayerFailedAction());
        SetBattleState(BattleStateMachine.BattleState.Fadeout);
    }

    /// <summary>
    /// On a load it restores wave, round, items, BGM and characters. It then goes to PlayerWinner
    /// when GetCharactersDeath(true) holds on the last battle, and to RoundStart otherwise.
    /// isRecover is true, so the RoundStart save is skipped. Without a load it plays
    /// BattleStartAction and starts the first round.
    /// </summary>
    private IEnumerator BattleStartActionFunction()
    {
        if (isMustLoad)
        {
            onRecover = true;
            isMustLoad = false;
            Load();
            ApplyWaveAndRound(battleStateData.currentWaveNumberGUI, battleStateData.currentRoundNumber);
            ApplyDroppedItemNumber(battleStateData.currentDroppedNormalItem, battleStateData.currentDroppedRareItem);
            TryPlayBGM(hierarchyData.batteWaves[battleStateData.currentWaveNumber].bgmId);
            CharacterWaveReset(battleStateData.currentWaveNumber, true);
            CharacterHudResetAndUpdate(true);

            if (battleStateData.GetCharactersDeath(true))
            {
                if (isLastBattle)
                {
                    GetBattleFinishedLogData(true, isLastBattle, isBattleRetired);
                    SetBattleState(BattleStateMachine.BattleState.PlayerWinner, true);
                }
                else
                {
                    SetBattleState(BattleStateMachine.BattleState.RoundStart, true);
                }
            }
            else
            {
                SetBattleState(BattleStateMachine.BattleState.RoundStart, true);
            }
            yield break;
        }
        yield return StartCoroutine(BattleStartAction());
        SetBattleState(BattleStateMachine.BattleState.RoundStart);
    }

    /// <summary>
    /// Lets the player choose a skill and target for currentCharacter. With auto play on, it
    /// chooses at once. Otherwise it runs a per-frame loop until a skill is triggered or auto play
    /// is switched on mid-selection.
    /// </summary>
    private IEnumerator PlayerCharacterAndSkillSelectFunction(CharacterStateControl currentCharacter, bool enableRotateCam)
    {
        HideDeadCharactersAction(battleStateData.playerCharacters);
        HideDeadCharactersAction(battleStateData.enemies);

        SetSelectCharacter(currentCharacter.myIndex);
        battleStateData.currentSelectCharacter = currentCharacter.myIndex;

        if (hierarchyData.onAutoPlay)
        {
            AutoPlayCharacterAndSkillSelectFunction(currentCharacter);
        }
        else
        {
            HideMonsterDescription();
            ShowHideSkillDescription(-1);
            TargetManualSelectAndApplyUIFunction(true);
            HideCharacterHUDFunction();

            SetBattleState(BattleStateMachine.BattleState.SkillSelects);

            ShowCharacterHUDFunction(battleStateData.GetTotalCharacters());
            bool isOutCharacterView = false;
            bool uiReposition = false;
            bool targetSelectUpdate = false;
            // Without the rotating camera, the view goes straight to the tween target camera and
            // enables target selection UI on the first frame.
            if (enableRotateCam)
            {
                PlayCameraMotionAction(battleStateData.commandSelectCharacterViewCameraMotion, battleStateData.stageSpawnPoint, true, null);
            }
            else
            {
                PlayTweenCameraMotion(battleStateData.commandSelectTweenTargetCamera, EffectTarget.Enemy);
                SetCameraLengthAction(battleStateData.commandSelectTweenTargetCamera);
                isOutCharacterView = true;
                uiReposition = true;
                targetSelectUpdate = true;
            }
            bool commandSelected = false;

            SetHudCollider(true);
            while (!commandSelected)
            {
                if (!isOutCharacterView)
                {
                    uiReposition = true;
                }
                // The HUD is repositioned while the tween camera moves, since on-screen positions
                // change with it.
                if (battleStateData.commandSelectTweenTargetCamera.isMoving)
                {
                    uiReposition = true;
                }
                if (battleStateData.commandSelectTweenTargetCamera != null)
                {
                    // The camera transition follows Time.timeScale, so it keeps pace with 2x speed
                    // play.
                    battleStateData.commandSelectTweenTargetCamera.transitionScale = Time.timeScale;
                }
                if (!isOutCharacterView)
                {
                    // The first mouse release leaves the character view. The target camera tween
                    // plays only if no skill is selected yet.
                    if (Input.GetKeyUp(KeyCode.Mouse0))
                    {
                        isOutCharacterView = true;
                        if (enableRotateCam)
                        {
                            StopCameraMotionAction(battleStateData.commandSelectCharacterViewCameraMotion);
                        }
                        if (!currentCharacter.IsSelectedSkill)
                        {
                            PlayTweenCameraMotion(battleStateData.commandSelectTweenTargetCamera, EffectTarget.Enemy);
                        }
                        SetCameraLengthAction(battleStateData.commandSelectTweenTargetCamera);
                        uiReposition = true;
                    }
                }
                else
                {
                    if (uiReposition)
                    {
                        targetSelectUpdate = true;
                    }
                    // targetSelectUpdate forces a full target UI refresh only on frames that need
                    // a reposition; it is then cleared.
                    TargetManualSelectAndApplyUIFunction(targetSelectUpdate, currentCharacter);
                    targetSelectUpdate = false;
                }

                if (battleStateData.isShowMenuWindow || battleStateData.isShowRevivalWindow)
                {
                    HideMonsterDescription();
                    ShowHideSkillDescriptionInternal(-1);
                }

                // Switching auto play on during selection finishes the command immediately.
                if (hierarchyData.onAutoPlay)
                {
                    AutoPlayCharacterAndSkillSelectFunction(currentCharacter);
                    commandSelected = true;
                }
                if (battleStateData.onSkillTrigger)
                    commandSelected = true;

                // HUD repositioning runs after yielding a frame, so it uses the camera pose of
                // that frame.
                yield return null;

                if (uiReposition)
                {
                    RepositionCharacterHUDPosition(battleStateData.GetTotalCharacters());
                    ApplyCurrentSelectArrow(true, GetHUDCenterPosition2DFunction(currentCharacter));
                    uiReposition = false;
                }
            }
            // Hides the selection arrow, disables HUD colliders and stops the target camera after
            // a command is chosen.
            ApplyCurrentSelectArrow(false, default(Vector3));
            SetHudCollider(false);
            StopTweenCameraMotionAction(battleStateData.commandSelectTweenTargetCamera);
        }
    }

    /// <summary>
    /// オート戦闘の挙動
    /// </summary>
    protected void AutoPlayCharacterAndSkillSelectFunction(CharacterStateControl currentCharacter)
    {
        // When poolRevivalAp ends true, skill index 0 is chosen instead of the picked skill. It is
        // set by AP below max, skill lock, a needAp above AutoPlayApSieveThreshold, or a skill
        // missing from the list. Example: ap 5 of 5 and a best skill costing 2 use that skill; a
        // cost of 3 picks index 0.
        bool poolRevivalAp = false;

        if (currentCharacter.ap < currentCharacter.maxAp)
            poolRevivalAp = true;

        if (currentCharacter.currentSufferState.FindSufferState(SufferStateProperty.SufferType.SkillLock))
            poolRevivalAp = true;

        // The basic attack is removed from the candidates, which are then filtered by current AP.
        // With no candidate, the basic attack itself is judged.
        var availableSkills = SkillStatus.GetAvailableDamageSkill(currentCharacter.GetRemovedAttackSkillStatus(publicAttackSkillId), currentCharacter.ap);
        SkillStatus useSkill;
        if(availableSkills.Length > 0)
        {
            // 必要ap順にソートしてるので最後が最大消費
            useSkill = availableSkills[availableSkills.Length - 1];
        }
        else
        {
            useSkill = currentCharacter.skillStatus[currentCharacter.SkillIdToIndexOf(publicAttackSkillId)];
        }
        if (useSkill.needAp > AutoPlayApSieveThreshold)
            poolRevivalAp = true;

        List<SkillStatus> temp = new List<SkillStatus>(currentCharacter.skillStatus);

        var i = temp.IndexOf(useSkill);
        if (i < 0 || i >= currentCharacter.skillStatus.Length)
            poolRevivalAp = true;

        currentCharacter.isSelectSkill = poolRevivalAp ? 0 : i;
        // The target is the first entry from SortedTargetSelect over living enemies, using the
        // skill just set.
        currentCharacter.targetCharacter = CharacterStateControl.SortedTargetSelect(CharacterStateControl.GetAliveCharacters(battleStateData.enemies), currentCharacter.currentSkillStatus)[0];
    }

    private void EnemyAICharacterAndSkillSelectFunction(CharacterStateControl currentCharacters)
    {
        // The action pattern is looked up with a zero-based round index, and one clip is picked at
        // random.
        Enemy.AI.EnemyAIPattern enemyPattern = currentCharacters.enemyStatus.enemyAiPattern;
        Enemy.AI.AIActionPattern actionPattern = enemyPattern.GetCurrentActionPattern(currentCharacters, battleStateData.currentRoundNumber - 1);
        Enemy.AI.AIActionClip actionClip = actionPattern.GetRandomActionClip();

        int useSkillNum = currentCharacters.SkillIdToIndexOf(publicAttackSkillId);
        // Under skill lock the basic attack is kept. Otherwise the clip's skill is used, with the
        // basic attack as a fallback when the id is unknown or AP is too low.
        if (!currentCharacters.currentSufferState.FindSufferState(SufferStateProperty.SufferType.SkillLock))
        {
            int index = currentCharacters.SkillIdToIndexOf(actionClip.useSkillId);
            if (index == -1)
                index = currentCharacters.SkillIdToIndexOf(publicAttackSkillId);

            if (currentCharacters.isApShortness(index))
            {
                useSkillNum = currentCharacters.SkillIdToIndexOf(publicAttackSkillId);
            }
            else
            {
                useSkillNum = index;
            }
        }
        currentCharacters.isSelectSkill = useSkillNum;

        CharacterStateControl[] searchedCharacters;

        //ターゲットを選択する
        if (currentCharacters.currentSkillStatus.target == EffectTarget.Enemy)
            searchedCharacters = battleStateData.playerCharacters;
        else
            searchedCharacters = battleStateData.enemies;

        // When no character meets the clip's condition, the enemy falls back to the basic attack
        // on the players.
        if (!actionClip.IsFindMachConditionTargets(searchedCharacters))
        {
            currentCharacters.isSelectSkill = currentCharacters.SkillIdToIndexOf(publicAttackSkillId);
            searchedCharacters = battleStateData.playerCharacters;
        }

        searchedCharacters = CharacterStateControl.GetAliveCharacters(searchedCharacters);
        searchedCharacters = CharacterStateControl.SortedTargetSelect(searchedCharacters, currentCharacters.currentSkillStatus, actionClip);
        // A target is set only when a living candidate remains; otherwise targetCharacter stays as
        // it was.
        if (searchedCharacters.Length > 0)
            currentCharacters.targetCharacter = searchedCharacters[0];
    }
}
