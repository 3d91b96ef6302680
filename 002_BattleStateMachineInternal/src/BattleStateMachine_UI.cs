/*
 * Drives the battle screen's NGUI widgets for the battle state machine. It shows and hides whole
 * screens for each state, fills skill, monster, HUD and dialog widgets from character data, and
 * plays hit, drop and help animations. Setup runs in two coroutines. BeforeInitializeUI fixes
 * which screens start active. AfterInitializeUI then rehosts the panel, wires every button through
 * EventDelegate, and builds object pools for hit icons, HUDs, target markers and dropped items.
 * The base class then calls the Apply overrides, which write only into those pooled packages and
 * serialized widgets, while button handlers pass clicks back into base-class methods;
 * RemoveAllCachedUI destroys the pools and the root panel at teardown.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityExtension;
using BattleStateMachineInternal;
using BattleStateMachineInternal.HelpImage;

/// <summary>
/// Most serialized references are either UIWidget screens, toggled as whole objects, or
/// UICompornentsPackage bundles. Each bundle's text, skinner, tween and button arrays are addressed
/// by fixed positions, so every index used below must match the array layout of the prefab it
/// points to.
/// </summary>
public class BattleStateMachine_UI : BattleStateMachine
{
    /// <summary>
    /// Replaced in AfterInitializeUI by the shared root from GUIMain when one exists; the generated
    /// hit icon and HUD parents are attached to whichever root is current at that point.
    /// </summary>
    [SerializeField]
    private UIRoot uiRoot = default;

    /// <summary>
    /// Used for every ViewportToWorldPoint conversion of hit icons, HUDs, target markers and drops,
    /// and swapped for GUIMain's camera when the shared root exists.
    /// </summary>
    [SerializeField]
    private Camera uiCamera = default;

    /// <summary>
    /// Its parent UIPanel is the panel moved under a shared root. Its own panel's depth and
    /// sortingOrder are the base values that SetPanelSort subtracts from for each generated panel.
    /// </summary>
    [SerializeField]
    private UIWidget initializeUi = default;

    /// <summary>
    /// Visible whenever ApplySetBattleState decides the in-battle overlay belongs to the next
    /// state; the dropping item objects are parented to it, so they vanish with it.
    /// </summary>
    [SerializeField]
    protected UIWidget alwaysUi = default;

    [SerializeField]
    private UIWidget bossStartUi = default;

    [SerializeField]
    private UIWidget battleStartUi = default;

    [SerializeField]
    private UIWidget roundStartUi = default;

    [SerializeField]
    private UIWidget skillSelectUi = default;

    [SerializeField]
    private UIWidget turnActionUi = default;

    [SerializeField]
    private UIWidget enemyTurnUi = default;

    [SerializeField]
    private UIWidget isWarningUi = default;

    [SerializeField]
    private UIWidget playerWinnerUi = default;

    [SerializeField]
    private UIWidget nextWaveUi = default;

    [SerializeField]
    private UIWidget playerFailUi = default;

    /// <summary>
    /// Opened through the virtual ShowContinueDialog when the Continue state is entered, so
    /// subclasses can replace how it appears, while leaving Continue always hides it directly.
    /// </summary>
    [SerializeField]
    protected UIWidget continueUi = default;

    [SerializeField]
    private UIWidget fadeoutUi = default;

    [SerializeField]
    private UIWidget initialIntroductionUi = default;

    /// <summary>
    /// Reparented under the generated HUD parent in AfterInitializeUI and positioned by
    /// ApplyCurrentSelectArrow.
    /// </summary>
    [SerializeField]
    private UICompornentsPackage currentSelectCharacterIcon = default;

    /// <summary>
    /// Filled by ApplyMonsterDescription: skinner 0 shows arousal, skinners 1 to 14 show the
    /// tolerance entries, and skinners 15 to 20 show the talent values.
    /// </summary>
    [SerializeField]
    protected UICompornentsPackage characterStatusDescription = default;

    /// <summary>
    /// Filled by ApplyEnemyDescription, whose tolerance-to-skinner order differs from the character
    /// description's.
    /// </summary>
    [SerializeField]
    private UICompornentsPackage enemyStatusDescription = default;

    /// <summary>
    /// Its third button opens the specific trade view. When isElableShopMoveDigistoneZero is true,
    /// its skinner 0 reflects whether revival is affordable.
    /// </summary>
    [SerializeField]
    protected UICompornentsPackage characterRevivalDialog = default;

    [SerializeField]
    protected UICompornentsPackage menuDialog = default;

    [SerializeField]
    protected UICompornentsPackage retireDialog = default;

    [SerializeField]
    protected UICompornentsPackage continueDialog = default;

    /// <summary>
    /// Skinner 0 shows the auto play state: skin 1 when on and skin 0 when off.
    /// </summary>
    [SerializeField]
    private UICompornentsPackage autoPlayButton = default;

    /// <summary>
    /// Uses a toggle rather than a skinner, set directly by Apply2xPlay.
    /// </summary>
    [SerializeField]
    protected UICompornentsPackage x2PlayButton = default;

    [SerializeField]
    protected UICompornentsPackage menuButton = default;

    [SerializeField]
    private UICompornentsPackage skillNameText = default;

    /// <summary>
    /// Holds the wave and round text, the normal and rare item counters, the two target objects
    /// dropped items fly to, and the two flash tweens played when they arrive.
    /// </summary>
    [SerializeField]
    private UICompornentsPackage ItemInfoField = default;

    [SerializeField]
    private UICompornentsPackage warningField = default;

    [SerializeField]
    private UICompornentsPackage battleStartActionField = default;

    /// <summary>
    /// Its grid receives one dot per help image. Its first three buttons close the dialog and page
    /// left or right, and a SwipeControllerLR found on it pages by swipe.
    /// </summary>
    [SerializeField]
    private UICompornentsPackage helpDialog = default;
    /// <summary>
    /// Index into BattleHelpImages.images of the page on screen; it is kept between openings, so
    /// the help dialog reopens on the last page viewed.
    /// </summary>
    private int currentHelpImage = 0;

    [SerializeField]
    private UICompornentsPackage roundStartField = default;

    /// <summary>
    /// The FormerlySerializedAs attribute lets values saved under the other spelling load into this
    /// field.
    /// </summary>
    [FormerlySerializedAs("itinialIntroductionDialog")]
    [SerializeField]
    private UICompornentsPackage initialiIntroductionDialog = default;

    /// <summary>
    /// Prefab cloned into the hit icon pool; each clone gets a UITweenController with
    /// afterObjectDisable set.
    /// </summary>
    [SerializeField]
    private GameObject hitIconObject = default;

    /// <summary>
    /// Prefab cloned once per preloaded character. Its tween[1] must be a TweenTransitionWidget,
    /// because that tween's max becomes maxHudSufferGroups.
    /// </summary>
    [SerializeField]
    private GameObject hudObject = default;

    [SerializeField]
    private GameObject manualSelectTargetObject = default;

    [SerializeField]
    private GameObject dialogDotObject = default;

    [SerializeField]
    private GameObject toleranceIconObject = default;

    [SerializeField]
    private GameObject droppingItemObject = default;

    /// <summary>
    /// Index 0 is the plain attack button and indices 1 and up are skills, so skill number n from
    /// the base class lives at skillButton[n + 1].
    /// </summary>
    [SerializeField]
    protected UICompornentsPackage[] skillButton = new UICompornentsPackage[3];

    /// <summary>
    /// Index i here is the same index passed to the revival and description handlers wired in
    /// AfterInitializeUI.
    /// </summary>
    [SerializeField]
    protected UICompornentsPackage[] monsterButton = new UICompornentsPackage[3];

    /// <summary>
    /// Overwritten in AfterInitializeUI by BattleActionProperties.GetUIProperties, so the inspector
    /// value matters only until then.
    /// </summary>
    [Space(10)]
    [SerializeField]
    private BattleStateMachine_UIProperty uiProperty = default;

    /// <summary>
    /// Starts as the UIPanel on uiRoot. It is replaced by the rehosted battle panel when a shared
    /// root exists, and destroyed last in RemoveAllCachedUI.
    /// </summary>
    private UIPanel rootPanel = default;
    /// <summary>
    /// Its touch, keyboard and controller flags are what SetTouchEnable flips while dialog
    /// animations run.
    /// </summary>
    private UICamera rootCamera = default;
    /// <summary>
    /// One row per preloaded character slot, each a pool of hitIconLengthTime icons; the row index
    /// is the target index passed to GetUnActiveHitIcon.
    /// </summary>
    private List<List<UICompornentsPackage>> hitIconObjectInstanced = default;
    /// <summary>
    /// Number of suffer icons per HUD page; replaced by the HUD prefab's transition tween max
    /// before any HUD is built.
    /// </summary>
    private int maxHudSufferGroups = 4;
    /// <summary>
    /// HUD packages, colliders and depth controllers are added in the same loop, so one index
    /// addresses the same HUD in all three lists.
    /// </summary>
    protected List<UICompornentsPackage> hudObjectInstanced = new List<UICompornentsPackage>();
    private List<Collider> hudColliderInstanced = new List<Collider>();
    private List<DepthController> hudObjectDepthController = new List<DepthController>();
    private List<UICompornentsPackage> droppingItemObjectInstanced = new List<UICompornentsPackage>();
    private List<UICompornentsPackage> manualSelectTargetObjectInstanced = new List<UICompornentsPackage>();
    private List<UICompornentsPackage> toleranceIconObjectInstanced = new List<UICompornentsPackage>();
    /// <summary>
    /// One dot per help image, in image order, so dot i is highlighted when image i is shown.
    /// </summary>
    private List<UICompornentsPackage> HelpDialogDotObjectInstanced = new List<UICompornentsPackage>();
    /// <summary>
    /// Holds the generated HitIcon and HUD parents so RemoveAllCachedUI can destroy them.
    /// </summary>
    private List<Transform> otherCeratedUITransforms = new List<Transform>();

    /// <summary>
    /// Found even while the help dialog is inactive; swipes call the same left and right page
    /// handlers as the buttons.
    /// </summary>
    private SwipeControllerLR helpDialogSwipeController = null;
    /// <summary>
    /// Fetched on the first visible call to ApplyCurrentSelectArrow and reused afterwards.
    /// </summary>
    private DepthController arrowDepthController = null;

    //各UIパーツに含まれるOpenCloseDialogFields
    protected UICompornentsPackage initializeUiCp = default;
    /// <summary>
    /// These packages are read once in BeforeInitializeUI; later code reaches the screens' buttons,
    /// colliders and touch checkers through them.
    /// </summary>
    protected UICompornentsPackage alwaysUiCp = default;
    protected UICompornentsPackage skillSelectUiCp = default;
    protected UICompornentsPackage playerWinnerUiCp = default;
    protected UICompornentsPackage continueUiCp = default;

    /// <summary>
    /// When true, the revival and continue dialogs pick a skin based on whether the player can
    /// afford the cost; when false they always show skin 0. Subclasses override this.
    /// </summary>
    protected virtual bool isElableShopMoveDigistoneZero { get { return true; } }

    /// <summary>
    /// Caches root components and strips anchors after one frame-end wait. It then caches the
    /// packages of five screens and forces initializeUi on and every other listed screen and dialog
    /// off. Finally it localizes texts and loads the help image set. AfterInitializeUI and the
    /// Apply methods assume this starting visibility.
    /// </summary>
    protected override IEnumerator BeforeInitializeUI()
    {
        rootPanel = uiRoot.GetComponent<UIPanel>();
        rootCamera = uiRoot.GetComponentInChildren<UICamera>();
        // UIAnchorOverride is given the current root here, and again in AfterInitializeUI if the
        // root is replaced.
        UIAnchorOverride.SetUIRoot(uiRoot);
        // The anchor remover below runs only after this frame-end wait.
        yield return new WaitForEndOfFrame();
        var remover = rootPanel.GetComponentInChildren<UIAnchorRemover>();
        remover.RemoveAnchors(true, false, true);

        // GetComponent on each screen widget yields the package that later code uses for
        // colliders, buttons and touch checkers.
        initializeUiCp = this.initializeUi.GetComponent<UICompornentsPackage>();
        alwaysUiCp = this.alwaysUi.GetComponent<UICompornentsPackage>();
        skillSelectUiCp = this.skillSelectUi.GetComponent<UICompornentsPackage>();
        playerWinnerUiCp = this.playerWinnerUi.GetComponent<UICompornentsPackage>();
        continueUiCp = this.continueUi.GetComponent<UICompornentsPackage>();

        //初期時は有効になっていないといけない
        NGUITools.SetActiveSelf(this.initializeUi.gameObject, true);
        //初期時は無効でないといけない
        NGUITools.SetActiveSelf(this.alwaysUi.gameObject, false);
        NGUITools.SetActiveSelf(this.bossStartUi.gameObject, false);
        NGUITools.SetActiveSelf(this.battleStartUi.gameObject, false);
        NGUITools.SetActiveSelf(this.skillSelectUi.gameObject, false);
        NGUITools.SetActiveSelf(this.turnActionUi.gameObject, false);
        NGUITools.SetActiveSelf(this.enemyTurnUi.gameObject, false);
        NGUITools.SetActiveSelf(this.isWarningUi.gameObject, false);
        NGUITools.SetActiveSelf(this.playerWinnerUi.gameObject, false);
        NGUITools.SetActiveSelf(this.roundStartUi.gameObject, false);
        NGUITools.SetActiveSelf(this.nextWaveUi.gameObject, false);
        NGUITools.SetActiveSelf(this.playerFailUi.gameObject, false);
        NGUITools.SetActiveSelf(this.continueUi.gameObject, false);
        NGUITools.SetActiveSelf(this.fadeoutUi.gameObject, false);
        NGUITools.SetActiveSelf(this.initialIntroductionUi.gameObject, false);
        NGUITools.SetActiveSelf(this.characterRevivalDialog.gameObject, false);
        NGUITools.SetActiveSelf(this.menuDialog.gameObject, false);
        NGUITools.SetActiveSelf(this.retireDialog.gameObject, false);
        NGUITools.SetActiveSelf(this.helpDialog.gameObject, false);
        NGUITools.SetActiveSelf(this.characterStatusDescription.gameObject, false);
        NGUITools.SetActiveSelf(this.enemyStatusDescription.gameObject, false);
        NGUITools.SetActiveSelf(this.initialiIntroductionDialog.gameObject, false);

        //各UIパーツのテキストを設定する
        UIBattleLocalize.ApplyLocalize();

        //ヘルプ画像の読込み設定
        BattleHelpImages.Initialize(this.helpImageType);
        yield break;
    }
    /// <summary>
    /// Chooses which help image set BattleHelpImages loads; subclasses override it to load another
    /// set.
    /// </summary>
    protected virtual BattleHelpImageType helpImageType { get { return BattleHelpImageType.Normal; } }
    /// <summary>
    /// Must finish before any Apply method touches the pools, since the hit icon, HUD, marker and
    /// drop lists are filled here across several frame-end waits. It also binds every button
    /// handler, so each binding is made once per run of this coroutine.
    /// </summary>
    protected override IEnumerator AfterInitializeUI()
    {
        uiProperty = BattleActionProperties.GetUIProperties();

        // When GUIMain provides a shared root, the battle panel moves under it and this scene's
        // own root is destroyed. From then on uiRoot, uiCamera, rootPanel and rootCamera all refer
        // to the shared objects.
        if (GUIMain.GetUIRoot() != null)
        {
            UIRoot uinewRoot = GUIMain.GetUIRoot();
            UIPanel currentPanel = initializeUi.transform.parent.GetComponent<UIPanel>();
            currentPanel.transform.SetParent(uinewRoot.transform);
            currentPanel.SetAnchor(uinewRoot.transform);
            UIRoot oldUIRoot = this.uiRoot;
            this.uiRoot = uinewRoot;
            this.uiCamera = GUIMain.GetUICamera().cachedCamera;
            if (oldUIRoot != null)
            {
                Destroy(oldUIRoot.gameObject);
            }
            this.rootPanel = currentPanel;
            this.rootCamera = GUIMain.GetUICamera();
            UIAnchorOverride.SetUIRoot(uiRoot);
        }

        // Touch checkers must use rootCamera as it stands after the rehosting block, which is why
        // this loop comes after it.
        foreach (var touchCheker in skillSelectUiCp.touchChecker)
        {
            touchCheker.uiCamera = rootCamera;
        }

        UIPanel parentPanel = initializeUi.panel;
        // Places a generated panel below the battle panel: depth drops by 10 per step and
        // sortingOrder by 1. With a parent depth of 100 and sortingOrder of 5, step 1 gives 90 and
        // 4, step 2 gives 80 and 3, and step 3 gives 70 and 2.
        Action<UIPanel, int> SetPanelSort = (p, n) =>
        {
            p.depth = parentPanel.depth - 10 * n;
            p.sortingOrder = parentPanel.sortingOrder - n;
        };

        // Both dialogs share the same specific trade handler on their third button.
        EventDelegate.Add(characterRevivalDialog.button[2].onClick, OnClickSpecificTradeButton);
        EventDelegate.Add(continueDialog.button[2].onClick, OnClickSpecificTradeButton);

        // Each monster button gets index-carrying EventDelegates built from the handler's method
        // name, so the binding follows a rename of the handler. Releasing the hold fires both the
        // revival click and the description hide; a completed hold-wait shows the description.
        for (int i = 0; i < monsterButton.Length; i++)
        {
            Action<int> method_c;

            method_c = OnClickMonsterButton;
            EventDelegate onClickMonsterButtonEvent = new EventDelegate(this,method_c.Method.Name);
            onClickMonsterButtonEvent.parameters[0] = new EventDelegate.Parameter(i);
            EventDelegate.Add(monsterButton[i].holdPressButton[0].onDisengagePress, onClickMonsterButtonEvent);

            method_c = OnPressMonsterButton;
            EventDelegate onPressMonsterButtonEvent = new EventDelegate(this,method_c.Method.Name);
            onPressMonsterButtonEvent.parameters[0] = new EventDelegate.Parameter(i);
            EventDelegate.Add(monsterButton[i].holdPressButton[0].onHoldWaitPress, onPressMonsterButtonEvent);

            EventDelegate.Add(monsterButton[i].holdPressButton[0].onDisengagePress, OffPressMonsterButton);
        }

        // Button 0 is the attack button and uses a plain click. Skill buttons use the hold
        // button's click, so a long press can show the description instead.
        for (int i = 0; i < skillButton.Length; i++)
        {
            Action<int> method_c;
            method_c = OnClickSkillButton;
            EventDelegate onClickSkillButtonEvent = new EventDelegate(this, method_c.Method.Name);
            onClickSkillButtonEvent.parameters[0] = new EventDelegate.Parameter(i);
            if (i > 0)
            {
                EventDelegate.Add(skillButton[i].holdPressButton[0].onClick, onClickSkillButtonEvent);
            }
            else
            {
                skillButton[i].button[0].onClick.Add(onClickSkillButtonEvent);
            }

            // Both rotation tweens re-enable this button's collider when they finish. This pairs
            // with ApplySkillButtonRotation, which disables the collider before playing them.
            Action<bool> buttonCollider_c;
            buttonCollider_c = skillButton[i].SetColliderActive;
            EventDelegate buttonColliderOn = new EventDelegate(skillButton[i], buttonCollider_c.Method.Name);
            buttonColliderOn.parameters[0] = new EventDelegate.Parameter(true);
            var tevsystem = skillButton[i].tween[0].gameObject.GetComponent<UITweenEventSystem>();
            EventDelegate.Add(tevsystem.onFinished, buttonColliderOn);
            tevsystem = skillButton[i].tween[1].gameObject.GetComponent<UITweenEventSystem>();
            EventDelegate.Add(tevsystem.onFinished, buttonColliderOn);

            // The attack button has no hold description, so it skips the press and release
            // bindings.
            if (i == 0)
            {
                continue;
            }

            method_c = OnPressSkillButton;
            EventDelegate onPressSkillButtonEvent = new EventDelegate(this, method_c.Method.Name);
            onPressSkillButtonEvent.parameters[0] = new EventDelegate.Parameter(i);
            EventDelegate.Add(skillButton[i].holdPressButton[0].onHoldWaitPress, onPressSkillButtonEvent);

            method_c = OffPressSkillButton;
            EventDelegate offPressSkillButtonEvent = new EventDelegate(this, method_c.Method.Name);
            offPressSkillButtonEvent.parameters[0] = new EventDelegate.Parameter(i);
            EventDelegate.Add(skillButton[i].holdPressButton[0].onDisengagePress, offPressSkillButtonEvent);
        }

        EventDelegate.Add(menuButton.button[0].onClick, OnClickMenuButton);

        EventDelegate.Add(characterRevivalDialog.button[0].onClick, OnClickCharacterRevivalButton);
        EventDelegate.Add(characterRevivalDialog.button[1].onClick, OnClickCharacterRevivalCloseButton);

        EventDelegate.Add(autoPlayButton.button[0].onClick, OnClickAutoPlayButton);

        EventDelegate.Add(x2PlayButton.button[0].onClick, OnClickX2PlayButton);

        EventDelegate.Add(menuButton.button[0].onClick, OnClickMenuButton);

        EventDelegate.Add(menuDialog.button[0].onClick, OnClickMenuRetireButton);
        EventDelegate.Add(menuDialog.button[1].onClick, OnClickMenuCloseButton);

        EventDelegate.Add(retireDialog.button[0].onClick, OnClickRetireDialogOkButton);
        EventDelegate.Add(retireDialog.button[1].onClick, OnClickRetireDialogCancelButton);

        EventDelegate.Add(continueDialog.button[0].onClick, OnClickContinueDialogRevivalButton);
        EventDelegate.Add(continueDialog.button[1].onClick, OnClickContinueDialogRetireButton);

        EventDelegate.Add(menuDialog.button[2].onClick, OnClickHelpButton);

        EventDelegate.Add(helpDialog.button[0].onClick, OnClickHelpCloseButton);
        EventDelegate.Add(helpDialog.button[1].onClick, OnClickHelpMoveLeftButton);
        EventDelegate.Add(helpDialog.button[2].onClick, OnClickHelpMoveRightButton);
        this.helpDialogSwipeController = helpDialog.GetComponentEvenIfDeactive<SwipeControllerLR>();
        this.helpDialogSwipeController.SetActionSwipe(OnClickHelpMoveLeftButton, OnClickHelpMoveRightButton);

        EventDelegate.Add(initialiIntroductionDialog.button[0].onClick, OnClickCloseInitialInductionButton);

        // Creates one dot per loaded help image, scaled with the hit icon scale and laid out by
        // the grid's Reposition.
        for (int i = 0; i < BattleHelpImages.images.Length; i++)
        {
            GameObject dot = Instantiate(dialogDotObject);
            dot.name = dialogDotObject.name + i;
            dot.transform.SetParent(helpDialog.grid[0].transform);
            dot.transform.position = Vector3.zero;
            dot.transform.localScale = uiProperty.hitIconLocalScale;
            HelpDialogDotObjectInstanced.Add(dot.GetComponent<UICompornentsPackage>());
        }
        helpDialog.grid[0].Reposition();
        EventDelegate.Add(playerWinnerUiCp.button[0].onClick, OnClickSkipWinnerAction);

        // Fills the battle start banner with the leader skill name and description; the leader
        // skill row is hidden when the leader has none.
        battleStartActionField.text[0].text = battleStateData.leaderCharacter.leaderSkillStatus.name;
        battleStartActionField.text[1].text = hierarchyData.leaderSkillDescription;
        battleStartActionField.gameObjects[0].SetActive(battleStateData.leaderCharacter.isHavingLeaderSkill);

        //Hit生成
        Transform hitParent = new GameObject("HitIcon").transform;
        // The HitIcon parent gets its own UIPanel anchored to the battle panel and is recorded for
        // teardown.
        hitParent.gameObject.layer = LayerMask.NameToLayer("UI");
        otherCeratedUITransforms.Add(hitParent);
        hitParent.SetParent(uiRoot.transform);
        hitParent.position = Vector3.zero;
        hitParent.localScale = Vector3.one;
        UIPanel panel = hitParent.gameObject.AddComponent<UIPanel>();
        panel.clipping = UIDrawCall.Clipping.ConstrainButDontClip;
        panel.SetAnchor(parentPanel.gameObject);
        panel.updateAnchors = UIRect.AnchorUpdate.OnStart;

        // Depth, sort order and local z of the new panel are applied only after a frame end has
        // passed; hit icons sit at z 40 and HUDs at z 20.
        yield return new WaitForEndOfFrame();
        SetPanelSort(panel, 1);
        panel.transform.localPosition = new Vector3(0, 0, 40f);
        hitIconObjectInstanced = new List<List<UICompornentsPackage>>();
        // Builds maxPreloadCharacterLength rows of hitIconLengthTime icons; for example, 6 slots
        // with 3 icons each gives 18 objects, each named with the prefab name followed by its row
        // and column.
        for (int i = 0; i < battleStateData.maxPreloadCharacterLength; i++)
        {
            List<UICompornentsPackage> currentHitIconObjectInstanced = new List<UICompornentsPackage>();
            for (int j = 0; j < uiProperty.hitIconLengthTime; j++)
            {
                GameObject hit = Instantiate(hitIconObject);
                hit.name = hitIconObject.name + i + "_" + j;

                // Icons are placed by GetUnActiveHitIcon, which treats any inactive icon in a row
                // as free to use.
                var uiController = hit.AddComponent<UITweenController>();
                uiController.GetObject();
                uiController.afterObjectDisable = true;

                hit.transform.SetParent(hitParent.transform);
                hit.transform.position = Vector3.zero;
                hit.transform.localScale = uiProperty.hitIconLocalScale;
                currentHitIconObjectInstanced.Add(hit.GetComponent<UICompornentsPackage>());
            }
            hitIconObjectInstanced.Add(currentHitIconObjectInstanced);
        }

        //hud生成
        Transform hudParent = new GameObject("HUD").transform;
        hudParent.gameObject.layer = LayerMask.NameToLayer("UI");
        otherCeratedUITransforms.Add(hudParent);
        hudParent.SetParent(uiRoot.transform);
        hudParent.position = Vector3.zero;
        hudParent.localScale = Vector3.one;
        // The selection arrow moves under the HUD parent so it shares the HUD panel's depth band.
        currentSelectCharacterIcon.transform.SetParent(hudParent);
        panel = hudParent.gameObject.AddComponent<UIPanel>();
        panel.clipping = UIDrawCall.Clipping.ConstrainButDontClip;
        panel.SetAnchor(parentPanel.gameObject);
        panel.updateAnchors = UIRect.AnchorUpdate.OnStart;
        yield return new WaitForEndOfFrame();
        SetPanelSort(panel, 2);
        panel.transform.localPosition = new Vector3(0, 0, 20f);
        // Read from the prefab before cloning, so every HUD pages its suffer icons in groups of
        // this size.
        maxHudSufferGroups = (hudObject.GetComponent<UICompornentsPackage>().tween[1] as TweenTransitionWidget).max;
        // Builds totalPreloadCharacterLength HUDs. The first playerCharacters.Length belong to
        // players. The rest get press handlers whose index is offset back to zero, so with 3
        // players, HUD4 reports index 1 to OnPressHud.
        for (int i = 0; i < battleStateData.totalPreloadCharacterLength; i++)
        {
            Transform hud = Instantiate(hudObject).transform;
            hud.name = "HUD" + i;
            hud.SetParent(hudParent.transform);
            hud.position = Vector3.zero;
            hud.localScale = uiProperty.hudObjectLocalScale;
            this.hudObjectInstanced.Add(hud.GetComponent<UICompornentsPackage>());
            this.hudColliderInstanced.Add(hud.GetComponent<Collider>());
            // The HP gauge starts at 0 and has its max set on each update; the AP gauge is fixed
            // to the range 0 to 5.
            this.hudObjectInstanced[i].gauge[0].SetMin(0);
            this.hudObjectInstanced[i].gauge[1].SetMin(0);
            this.hudObjectInstanced[i].gauge[1].SetMax(5);
            this.hudObjectDepthController.Add(hud.gameObject.GetComponent<DepthController>());

            if (i >= battleStateData.playerCharacters.Length)
            {
                Action<int> method_c = OnPressHud;
                EventDelegate onPressHud = new EventDelegate(this,method_c.Method.Name);
                onPressHud.parameters[0] = new EventDelegate.Parameter(i - battleStateData.playerCharacters.Length);
                hudObjectInstanced[i].holdPressButton[0].onHoldWaitPress.Add(onPressHud);
                EventDelegate.Add(hudObjectInstanced[i].holdPressButton[0].onDisengagePress, OffPressHud);
            }
        }

        //ManualSelectTargetManager
        Transform manualSelectTargetParent = new GameObject("ManualSelectTarget").transform;
        // The marker parent lives under skillSelectUi, so markers appear only while the skill
        // select screen is active.
        manualSelectTargetParent.gameObject.layer = LayerMask.NameToLayer("UI");
        manualSelectTargetParent.SetParent(skillSelectUi.transform);
        manualSelectTargetParent.localPosition = Vector3.zero;
        manualSelectTargetParent.localScale = Vector3.one;
        panel = manualSelectTargetParent.gameObject.AddComponent<UIPanel>();
        panel.updateAnchors = UIRect.AnchorUpdate.OnStart;

        yield return new WaitForEndOfFrame();
        SetPanelSort(panel, 3);
        panel.transform.localPosition = new Vector3(0, 0, 40f);

        // Each slot gets one target marker and one tolerance icon at the same list index, both
        // under the marker panel.
        for (int i = 0; i < battleStateData.maxPreloadCharacterLength; i++)
        {
            Transform manual = Instantiate(manualSelectTargetObject).transform;
            manual.SetParent(manualSelectTargetParent);
            manual.position = Vector3.zero;
            manual.localScale = uiProperty.manualSelectTargetObjectLocalScale;
            manualSelectTargetObjectInstanced.Add(manual.GetComponent<UICompornentsPackage>());

            manual = Instantiate(toleranceIconObject).transform;
            manual.SetParent(manualSelectTargetParent);
            manual.position = Vector3.zero;
            manual.localScale = uiProperty.manualSelectTargetObjectLocalScale;
            toleranceIconObjectInstanced.Add(manual.GetComponent<UICompornentsPackage>());
        }

        // Creates one dropping item object per possible enemy, under alwaysUi.
        for (int i = 0; i < battleStateData.maxEnemiesLenght; i++)
        {
            Transform drop = Instantiate(droppingItemObject).transform;
            drop.SetParent(alwaysUi.transform);
            drop.position = Vector3.zero;
            drop.localScale = Vector3.one;
            drop.name = "DropItem" + i;
            droppingItemObjectInstanced.Add(drop.GetComponent<UICompornentsPackage>());
        }
        rootPanel.RebuildAllDrawCalls();
    }
    #region Apply動作系
    /// <summary>
    /// Shows the percent as the rounded InverseLerp of current over 0 to max, so current 1 of max 4
    /// gives 25. InverseLerp clamps to 0..1 and returns 0 when max is 0.
    /// </summary>
    protected override void ApplyLoadingGauge(int current,int max)
    {
        initializeUiCp.gauge[0].SetMax(max);
        initializeUiCp.gauge[0].SetValue(current);
        initializeUiCp.uiTextReplacer[0].SetValue(0, new TextReplacerValue(Mathf.RoundToInt(Mathf.InverseLerp(0,max,current) * 100)));
    }
    /// <summary>
    /// Destroys every pooled object created in AfterInitializeUI, skipping entries already
    /// destroyed, and finally the root panel with whatever remains under it.
    /// </summary>
    protected override void RemoveAllCachedUI()
    {
        BattleHelpImages.UnloadInstance();
        //生成したオブジェクトのインスタンスを削除
        foreach (UICompornentsPackage obj in this.hudObjectInstanced)
        {
            if (obj != null)
            {
                Destroy(obj.gameObject);
            }
        }
        foreach (List<UICompornentsPackage> objs in this.hitIconObjectInstanced)
        {
            foreach (UICompornentsPackage obj in objs)
            {
                if (obj != null)
                {
                    Destroy(obj.gameObject);
                }
            }
        }
        foreach (UICompornentsPackage obj in this.droppingItemObjectInstanced)
        {
            if (obj != null)
            {
                Destroy(obj.gameObject);
            }
        }
        foreach (UICompornentsPackage obj in this.manualSelectTargetObjectInstanced)
        {
            if (obj != null)
            {
                Destroy(obj.gameObject);
            }
        }
        foreach (Transform obj in this.otherCeratedUITransforms)
        {
            if (obj != null)
            {
                Destroy(obj.gameObject);
            }
        }
        if (rootPanel != null)
        {
            Destroy(rootPanel.gameObject);
        }
    }

    /// <summary>
    /// Runs a dialog's open or close animation while blocking input. DialogOpenCloseWaitFlag is
    /// set, and the root camera ignores touch, keyboard and controller until the animation stops
    /// playing. Opening activates the object and awaits its InitializeRoutine before playing.
    /// Closing passes onFinishedClose to the close animation and deactivates the object only after
    /// playback has ended.
    /// </summary>
    protected IEnumerator WaitopenCloseDialog(bool isOpen, UICompornentsPackage openCloseDialog,Action onFinishedClose=null)
    {
        DialogOpenCloseWaitFlag = true;
        this.SetTouchEnable(false);
        if (isOpen)
        {
            NGUITools.SetActiveSelf(openCloseDialog.gameObject, true);

            yield return StartCoroutine(openCloseDialog.openCloseDialog.InitializeRoutine());

            openCloseDialog.openCloseDialog.PlayOpenAnimation();
        }
        else
        {
            openCloseDialog.openCloseDialog.PlayCloseAnimation(onFinishedClose);
        }
        // Polls once per frame, so input stays off for the whole animation.
        while (openCloseDialog.openCloseDialog.isPlaying)
        {
            yield return null;
        }
        if (!isOpen)
        {
            NGUITools.SetActiveSelf(openCloseDialog.gameObject, false);
        }
        this.SetTouchEnable(true);
        DialogOpenCloseWaitFlag = false;
    }

    private void SetTouchEnable(bool enable)
    {
        rootCamera.useTouch = enable;
        rootCamera.useKeyboard = enable;
        rootCamera.useController = enable;
    }
    #region ボタン処理

    public void OnClickMonsterButton(int index) { OnCharacterRevival(index); }
    /// <summary>
    /// Index 0 is attack; an index n above 0 selects skill n - 1, matching the +1 offset used by
    /// ApplySkillButtonData.
    /// </summary>
    public void OnClickSkillButton(int index)
    {
        if (index > 0)
        {
            SetSkill(index - 1);
        }
        else
        {
            SetAttack();
        }
    }
    /// <summary>
    /// Shows the description for skill index - 1; the release handler passes -1 to hide it.
    /// </summary>
    public void OnPressSkillButton(int index) { ShowHideSkillDescription(index - 1); }

    /// <summary>
    /// Besides hiding the description, this re-enables the released button's collider.
    /// </summary>
    public void OffPressSkillButton(int index) { ShowHideSkillDescription(-1); skillButton[index].SetColliderActive(true); }
    public void OnPressMonsterButton(int index) { ShowMonsterDescription(index); }
    public void OffPressMonsterButton() { HideMonsterDescription(); }
    public void OnClickCharacterRevivalButton() { OnDecisionCharacterRevival(); }
    public void OnClickCharacterRevivalCloseButton() { OnCancelCharacterRevival(); }
    public void OnClickAutoPlayButton() { OnAutoPlay(); }
    public void OnClickX2PlayButton() { On2xSpeedPlay(); }
    public void OnClickMenuButton() { OnShowMenu(); }
    public void OnClickMenuRetireButton() { OnRetireCheck(); }
    public void OnClickMenuCloseButton() { OnHideMenu(); }
    public void OnClickRetireDialogOkButton() { OnOkRetire(); }
    public void OnClickRetireDialogCancelButton() { OnCancelRetire(); }
    public void OnClickContinueDialogRetireButton() { OnRetireCheck(); }
    public void OnClickContinueDialogRevivalButton() { OnDeathEndRevival(); }
    public void OnClickHelpButton() { OnShowHelp(); }
    public void OnClickHelpCloseButton() { OnHideHelp(); }
    /// <summary>
    /// Steps forward with wrap-around: with 4 images, page 3 goes to 0. The old and new indices are
    /// both passed, so ApplyHelpImage can put the outgoing page on the first raw image.
    /// </summary>
    public void OnClickHelpMoveLeftButton()
    {
        int previousImageNumber = currentHelpImage;
        currentHelpImage = (currentHelpImage + 1) % BattleHelpImages.images.Length;
        ApplyHelpImage(previousImageNumber, currentHelpImage);
        SoundPlayer.PlayButtonSelect();
    }
    /// <summary>
    /// Steps back with wrap-around: with 4 images, page 0 goes to 3.
    /// </summary>
    public void OnClickHelpMoveRightButton()
    {
        int previousImageNumber = currentHelpImage;
        currentHelpImage = (currentHelpImage - 1 < 0) ? BattleHelpImages.images.Length - 1 : currentHelpImage - 1;
        ApplyHelpImage(previousImageNumber, currentHelpImage);
        SoundPlayer.PlayButtonSelect();
    }
    /// <summary>
    /// The index is the enemy-relative value set when the HUD was built.
    /// </summary>
    public void OnPressHud(int index) { OnShowEnemyDescription(index); }

    public void OffPressHud() { OnHideEnemyDescriotion(); }
    public void OnClickSkipWinnerAction() { OnSkipWinnerAction(); }
    public void OnClickSpecificTradeButton() { OnShowSpecificTrade(); }
    public void OnClickCloseInitialInductionButton()
    {
        OnCloseInitialInduction();
    }
    #endregion

    /// <summary>
    /// First hides the screens owned by the previous state, then shows those of the next, so a
    /// transition to the same state leaves its screen visible. ap records whether the always-on
    /// overlay belongs to the next state. The overlay is toggled only when that differs from its
    /// current visibility, and dropped items are hidden on each such toggle.
    /// </summary>
    protected override void ApplySetBattleState(BattleState previousState, BattleState nextState)
    {
        bool ap = false;

        //前回の値をもとに，オフ設定をする
        switch (previousState)
        {
            case BattleState.Initialize:
                NGUITools.SetActiveSelf(this.initializeUi.gameObject, false);
                break;
            case BattleState.BossStartAction:
                NGUITools.SetActiveSelf(this.bossStartUi.gameObject, false);
                break;
            case BattleState.StartAction:
                NGUITools.SetActiveSelf(this.battleStartUi.gameObject, false);
                break;
            case BattleState.SkillSelects:
                NGUITools.SetActiveSelf(this.skillSelectUi.gameObject, false);
                break;
            case BattleState.RoundStart:
                break;
            case BattleState.RoundActions:
                NGUITools.SetActiveSelf(this.turnActionUi.gameObject, false);
                break;
            case BattleState.EnemyTurnAction:
                NGUITools.SetActiveSelf(this.enemyTurnUi.gameObject, false);
                break;
            case BattleState.IsWarning:
                NGUITools.SetActiveSelf(this.isWarningUi.gameObject, false);
                break;
            case BattleState.PoisonHit:
                break;
            case BattleState.RevivalCharacter:
                break;
            case BattleState.RoundStartActions:
                NGUITools.SetActiveSelf(this.roundStartUi.gameObject, false);
                break;
            case BattleState.NextBattle:
                NGUITools.SetActiveSelf(this.nextWaveUi.gameObject, false);
                break;
            // The initial introduction screen is shown with both end screens and hidden on leaving
            // either of them.
            case BattleState.PlayerWinner:
                NGUITools.SetActiveSelf(this.playerWinnerUi.gameObject, false);
                NGUITools.SetActiveSelf(this.initialIntroductionUi.gameObject, false);
                break;
            case BattleState.PlayerFailed:
                NGUITools.SetActiveSelf(this.playerFailUi.gameObject, false);
                NGUITools.SetActiveSelf(this.initialIntroductionUi.gameObject, false);
                break;
            case BattleState.Continue:
                NGUITools.SetActiveSelf(this.continueUi.gameObject, false);
                break;
            case BattleState.Fadeout:
                NGUITools.SetActiveSelf(this.fadeoutUi.gameObject, false);
                break;

        }

        //次の値をもとに表示設定をする
        switch (nextState)
        {
            case BattleState.Initialize:
                NGUITools.SetActiveSelf(this.initializeUi.gameObject, true);
                break;
            case BattleState.BossStartAction:
                NGUITools.SetActiveSelf(this.bossStartUi.gameObject, true);
                break;
            case BattleState.StartAction:
                NGUITools.SetActiveSelf(this.battleStartUi.gameObject, true);
                break;
            // Colliders are re-enabled before the screen is shown, undoing any disable from
            // ApplyDigiStoneShopWindow.
            case BattleState.SkillSelects:
                //スキルセレクト
                skillSelectUiCp.SetColliderActive(true);
                NGUITools.SetActiveSelf(this.skillSelectUi.gameObject, true);
                ap = true;
                break;
            // RoundStart, PoisonHit and RevivalCharacter own no screen here; they only keep the
            // overlay shown.
            case BattleState.RoundStart:
                ap = true;
                break;
            case BattleState.RoundActions:
                NGUITools.SetActiveSelf(this.turnActionUi.gameObject, true);
                ap = true;
                break;
            case BattleState.EnemyTurnAction:
                NGUITools.SetActiveSelf(this.enemyTurnUi.gameObject, true);
                ap = true;
                break;
            case BattleState.IsWarning:
                NGUITools.SetActiveSelf(this.isWarningUi.gameObject, true);
                ap = true;
                break;
            case BattleState.PoisonHit:
                ap = true;
                break;
            case BattleState.RevivalCharacter:
                ap = true;
                break;
            case BattleState.RoundStartActions:
                NGUITools.SetActiveSelf(this.roundStartUi.gameObject, true);
                ap = true;
                break;
            case BattleState.NextBattle:
                NGUITools.SetActiveSelf(this.nextWaveUi.gameObject, true);
                break;
            case BattleState.PlayerWinner:
                NGUITools.SetActiveSelf(this.playerWinnerUi.gameObject, true);
                NGUITools.SetActiveSelf(this.initialIntroductionUi.gameObject, true);
                break;
            case BattleState.PlayerFailed:
                NGUITools.SetActiveSelf(this.playerFailUi.gameObject, true);
                NGUITools.SetActiveSelf(this.initialIntroductionUi.gameObject, true);
                break;
            // Continue is handed to the virtual ShowContinueDialog and also keeps the overlay
            // visible.
            case BattleState.Continue:
                ShowContinueDialog();
                ap = true;
                break;
            case BattleState.Fadeout:
                NGUITools.SetActiveSelf(this.fadeoutUi.gameObject, true);
                break;
        }

        if (ap != alwaysUi.gameObject.activeInHierarchy)
        {
            NGUITools.SetActiveSelf(this.alwaysUi.gameObject, ap);
            this.ApplyDroppedItemHide();
        }
        // Refreshes only if the root panel still exists, since RemoveAllCachedUI destroys it.
        if (rootPanel != null)
        {
            rootPanel.Refresh();
        }
    }
    protected virtual void ShowContinueDialog()
    {
        NGUITools.SetActiveSelf(continueUi.gameObject, true); 
    }
    /// <summary>
    /// Selects one of four skins from the two flags: neither gives 3, HP only gives 1, AP only
    /// gives 0, and both give 2.
    /// </summary>
    protected override void ApplyRoundStartRevivalText(bool onRevivalAp, bool onRevivalHp)
    {
        if (!onRevivalAp && !onRevivalHp)
        {
            roundStartField.uiCompornentSkinner[0].SetSkins(3);
        }
        else if (!onRevivalAp && onRevivalHp)
        {
            roundStartField.uiCompornentSkinner[0].SetSkins(1);
        }
        else if (onRevivalAp && !onRevivalHp)
        {
            roundStartField.uiCompornentSkinner[0].SetSkins(0);
        }
        else
        {
            roundStartField.uiCompornentSkinner[0].SetSkins(2);
        }
    }
    /// <summary>
    /// Shifts the base-class skill index by one because button 0 is attack; a negative index is
    /// ignored. Hit rate is shown as a rounded percent, so 0.85 becomes 85. Skinner 0 is unlocked
    /// and set to skin 0, and only for a disabled skill is it switched to skin 2 and locked again.
    /// Skinner 2 shows the lock state.
    /// </summary>
    protected override void ApplySkillButtonData(int index, SkillStatus skills, bool onEnable, bool onSkillLock)
    {
        if (index < 0)
        {
            return;
        }
        index += 1;

        skillButton[index].uiCompornentSkinner[0].isLock = false;
        skillButton[index].text[0].text = skills.name;
        skillButton[index].text[1].text = skills.description;
        skillButton[index].uiTextReplacer[1].SetValue(0,new TextReplacerValue(Mathf.RoundToInt(skills.hitRate * 100)));
        skillButton[index].uiTextReplacer[2].SetValue(0, new TextReplacerValue(skills.power));
        skillButton[index].uiTextReplacer[0].SetValue(0, new TextReplacerValue(skills.needAp));
        skillButton[index].imageSkinner[0].value = (int)skills.attribute;
        skillButton[index].uiTextReplacer[0].value = 0;
        skillButton[index].uiCompornentSkinner[0].SetSkins(0);
        if (!onSkillLock)
        {
            skillButton[index].uiCompornentSkinner[2].SetSkins(0);
        }
        else
        {
            skillButton[index].uiCompornentSkinner[2].SetSkins(1);
        }
        if (!onEnable)
        {
            skillButton[index].uiCompornentSkinner[0].SetSkins(2);
            skillButton[index].uiCompornentSkinner[0].isLock = true;
        }
    }
    /// <summary>
    /// Returns every button, attack included, to its unrotated state: both tweens stopped and
    /// rewound to factor 0, scales reset to one, and skinner 0 set to skin 0.
    /// </summary>
    protected override void ApplySkillButtonReflesh()
    {
        foreach (var s in skillButton)
        {
            s.tween[1].enabled = false;
            s.tween[1].ResetToBeginning();
            s.tween[1].tweenFactor = 0;
            s.tween[0].enabled = false;
            s.tween[0].ResetToBeginning();
            s.tween[0].tweenFactor = 0;
            s.tween[0].transform.localScale = Vector3.one;
            s.tween[1].transform.localScale = Vector3.one;
            s.uiCompornentSkinner[0].SetSkins(0);
        }
    }
    /// <summary>
    /// The outgoing button plays tween[1] and the incoming one tween[0], each with its collider off
    /// until the tween's finish event turns it back on. Every other button has its collider enabled
    /// at once. Passing -1 skips that side, so -1 and -1 just enable all colliders.
    /// </summary>
    protected override void ApplySkillButtonRotation(int oldIndex = -1, int newIndex = -1)
    {
        if (oldIndex > -1)
        {
            skillButton[oldIndex].SetColliderActive(false);
            skillButton[oldIndex].tween[1].enabled = true;
            skillButton[oldIndex].tween[1].PlayForward();
        }
        if (newIndex > -1)
        {
            skillButton[newIndex].SetColliderActive(false);
            skillButton[newIndex].tween[0].enabled = true;
            skillButton[newIndex].tween[0].PlayForward();
        }
        for (int i = 0; i < skillButton.Length; i++)
        {
            if (i != oldIndex && i != newIndex)
            {
                skillButton[i].SetColliderActive(true);
            }
        }
    }
    /// <summary>
    /// Dead takes precedence over selected, and a dead button sits at screen position 0 like an
    /// unselected one.
    /// </summary>
    protected override void ApplyMonsterButtonEnable(int index,bool isSelect, bool isDead)
    {
        if (isDead)
        {
            monsterButton[index].uiCompornentSkinner[0].SetSkins(2);
            monsterButton[index].screenPosition[0].SetScreenPosition(0);
        }
        else if (isSelect)
        {
            monsterButton[index].uiCompornentSkinner[0].SetSkins(1);
            monsterButton[index].screenPosition[0].SetScreenPosition(1);
        }
        else
        {
            monsterButton[index].uiCompornentSkinner[0].SetSkins(0);
            monsterButton[index].screenPosition[0].SetScreenPosition(0);
        }
    }
    /// <summary>
    /// Sets the evolution skin through GetEvolutionStepSetSkinner and uses arousal directly as a
    /// skin index. The leader badge uses skin 0 for leaders and 1 otherwise.
    /// </summary>
    protected override void ApplyMonsterButtonIcon(int index,Sprite image, CharacterStateControl characterStatus, bool isLeader)
    {
        monsterButton[index].image[0].sprite2D =image;
        monsterButton[index].uiCompornentSkinner[2].SetSkins(GetEvolutionStepSetSkinner(characterStatus.evolutionStep));
        monsterButton[index].uiCompornentSkinner[3].SetSkins(characterStatus.arousal);
        if (isLeader)
        {
            monsterButton[index].uiCompornentSkinner[1].SetSkins(0);
        }
        else
        {
            monsterButton[index].uiCompornentSkinner[1].SetSkins(1);
        }
    }
    /// <summary>
    /// Always deactivates first, so showing a name passes the object through an inactive state even
    /// if it was already visible. CharacterStateControl is read only when showing and must then be
    /// non-null; enemies get skin 1.
    /// </summary>
    protected override void ApplySkillName(bool isShow, string skillName,CharacterStateControl CharacterStateControl = null)
    {
        NGUITools.SetActiveSelf(skillNameText.gameObject, false);
        NGUITools.SetActiveSelf(skillNameText.gameObject, isShow);
        if (!isShow)
        {
            return;
        }
        skillNameText.text[0].text = skillName;
        skillNameText.uiCompornentSkinner[0].SetSkins(CharacterStateControl.isEnemy ? 1 : 0);
    }
    /// <summary>
    /// index is the base-class skill index, offset by one to skip the attack button.
    /// </summary>
    protected override void ApplySkillDescriptionEnable(int index, bool onEnable)
    {
        if (onEnable)
        {
            skillButton[index + 1].uiCompornentSkinner[1].SetSkins(0);
        }
        else
        {
            skillButton[index + 1].uiCompornentSkinner[1].SetSkins(1);
        }
    }
    /// <summary>
    /// None uses skin 0 and Weak uses skin 1; Strong and Invalid share skin 2.
    /// </summary>
    private void SetOnWeakHitIcon(UICompornentsPackage icon, Strength onWeak)
    {
        switch (onWeak)
        {
            case Strength.None:
                icon.uiCompornentSkinner[1].SetSkins(0);
                break;
            case Strength.Strong:
                icon.uiCompornentSkinner[1].SetSkins(2);
                break;
            case Strength.Weak:
                icon.uiCompornentSkinner[1].SetSkins(1);
                break;
            case Strength.Invalid:
                icon.uiCompornentSkinner[1].SetSkins(2);
                break;
        }
    }
    /// <summary>
    /// For each target i, takes a free icon from row i of the pool, writes damage[i], and starts
    /// the animation chosen by onWeak[i]. It then sets the miss, critical and weakness skins. All
    /// arrays must hold at least length entries, and length must not exceed the number of pool
    /// rows.
    /// </summary>
    protected override void ApplyShowHitIcon(SkillStatus skill, int length, Vector3[] position, bool[] onMiss, bool[] onCrithical, Strength[] onWeak, int[] damage)
    {
        for (int i = 0; i < length; i++)
        {
            //オブジェクトを探す
            UICompornentsPackage currentHitIconObject = GetUnActiveHitIcon(i, position[i]);
            currentHitIconObject.text[0].text = damage[i].ToString();
            ApplyHitIconPlayAnimation(currentHitIconObject, onWeak[i]);
            //Miss
            if (onMiss[i])
            {
                // Missed hits use skin 1; the critical and weakness skinners are set only on the
                // non-miss path.
                currentHitIconObject.uiCompornentSkinner[0].SetSkins(1);
            }
            else
            {
                currentHitIconObject.uiCompornentSkinner[0].SetSkins(0);
                if (onCrithical[i])
                {
                    currentHitIconObject.uiCompornentSkinner[2].SetSkins(1);
                }
                else
                {
                    currentHitIconObject.uiCompornentSkinner[2].SetSkins(0);
                }
                SetOnWeakHitIcon(currentHitIconObject, onWeak[i]);
            }
        }
    }
    /// <summary>
    /// For status effects, each AffectEffect maps to a fixed skin of skinner 0. Damage text is
    /// written only for HpRevival and for Poison with a damage array, so HpRevival needs damage
    /// supplied. onWeak may be null.
    /// </summary>
    protected override void ApplyShowHitIcon(AffectEffect affect, int length, Vector3[] position, bool[] onMiss, Strength[] onWeak = null, int[] damage = null)
    {
        for (int i = 0; i < length; i++)
        {
            //オブジェクトを探す
            UICompornentsPackage currentHitIconObject = GetUnActiveHitIcon(i, position[i]);
            ApplyHitIconPlayAnimation(currentHitIconObject);
            //Miss
            if (onMiss[i])
            {
                currentHitIconObject.uiCompornentSkinner[0].SetSkins(1);
            }
            else
            {
                switch (affect)
                {
                    case AffectEffect.AttackUp:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(3);
                        break;
                    case AffectEffect.AttackDown:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(4);
                        break;
                    case AffectEffect.DefenceUp:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(5);
                        break;
                    case AffectEffect.DefenceDown:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(6);
                        break;
                    case AffectEffect.SpAttackUp:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(7);
                        break;
                    case AffectEffect.SpAttackDown:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(8);
                        break;
                    case AffectEffect.SpDefenceUp:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(9);
                        break;
                    case AffectEffect.SpDefenceDown:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(10);
                        break;
                    case AffectEffect.SpeedUp:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(11);
                        break;
                    case AffectEffect.SpeedDown:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(12);
                        break;
                    case AffectEffect.CorrectionUpReset:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(13);
                        break;
                    case AffectEffect.CorrectionDownReset:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(14);
                        break;
                    case AffectEffect.HpRevival:
                        currentHitIconObject.text[0].text = damage[i].ToString();
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(15);
                        break;
                    case AffectEffect.Counter:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(16);
                        break;
                    case AffectEffect.Reflection:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(17);
                        break;
                    case AffectEffect.Protect:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(18);
                        break;
                    case AffectEffect.PowerCharge:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(21);
                        break;
                    case AffectEffect.Destruct:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(22);
                        break;
                    case AffectEffect.Paralysis:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(23);
                        break;
                    case AffectEffect.Sleep:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(25);
                        break;
                    case AffectEffect.SkillLock:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(26);
                        break;
                    case AffectEffect.HitRateUp:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(27);
                        break;
                    case AffectEffect.HitRateDown:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(28);
                        break;
                    case AffectEffect.InstantDeath:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(29);
                        break;
                    case AffectEffect.Confusion:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(30);
                        break;
                    case AffectEffect.Stun:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(31);
                        break;
                    case AffectEffect.SufferStatusClear:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(32);
                        break;
                    case AffectEffect.SatisfactionRateUp:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(33);
                        break;
                    case AffectEffect.SatisfactionRateDown:
                        currentHitIconObject.uiCompornentSkinner[0].SetSkins(34);
                        break;
                    // Poison with damage is a damage tick: the icon is enlarged by
                    // onPoisonScalingSizeHitIcon and shows the number. Without damage it shows the
                    // poison status skin 24.
                    case AffectEffect.Poison:
                        if (damage != null)
                        {
                            currentHitIconObject.transform.localScale = uiProperty.hitIconLocalScale * uiProperty.onPoisonScalingSizeHitIcon;
                            currentHitIconObject.text[0].text = damage[i].ToString();
                            currentHitIconObject.uiCompornentSkinner[0].SetSkins(2);
                        }
                        else
                        {
                            currentHitIconObject.uiCompornentSkinner[0].SetSkins(24);
                        }
                        break;
                    // Unlisted effects hide the icon that GetUnActiveHitIcon just activated.
                    default:
                        NGUITools.SetActiveSelf(currentHitIconObject.gameObject, false);
                        break;
                }
                // Runs for every non-miss case, defaulting to None when onWeak is null.
                SetOnWeakHitIcon(currentHitIconObject, onWeak == null ? Strength.None : onWeak[i]);
            }
        }
    }
    /// <summary>
    /// Single-icon variant that always uses pool row 0. Counter, Reflection and AddAttack show
    /// damage; AddAttack picks skin 37 when isDrain is true and skin 0 otherwise. Any effect other
    /// than the four listed sets no skin here, so the icon keeps the skin it already had.
    /// </summary>
    protected override void ApplyShowHitIcon(AffectEffect affect, Vector3 position, bool onMissHit, int damage = 0, bool isDrain = false)
    {
        //オブジェクトを探す
        UICompornentsPackage currentHitIconObject = GetUnActiveHitIcon(0, position);
        ApplyHitIconPlayAnimation(currentHitIconObject);

        if (onMissHit)
        {
            currentHitIconObject.uiCompornentSkinner[0].SetSkins(1);
        }
        else
        {
            if (affect == AffectEffect.PowerCharge)
            {
                currentHitIconObject.uiCompornentSkinner[0].SetSkins(21);
            }
            else if (affect == AffectEffect.Counter)
            {
                currentHitIconObject.text[0].text = damage.ToString();
                currentHitIconObject.uiCompornentSkinner[0].SetSkins(35);
            }
            else if (affect == AffectEffect.Reflection)
            {
                currentHitIconObject.text[0].text = damage.ToString();
                currentHitIconObject.uiCompornentSkinner[0].SetSkins(36);
            }
            else if (affect == AffectEffect.AddAttack)
            {
                currentHitIconObject.text[0].text = damage.ToString();
                if (isDrain)
                {
                    currentHitIconObject.uiCompornentSkinner[0].SetSkins(37);
                }
                else
                {
                    currentHitIconObject.uiCompornentSkinner[0].SetSkins(0);
                }

            }
        }
    }
    /// <summary>
    /// Deactivates every pooled hit icon in all rows, which frees the whole pool for
    /// GetUnActiveHitIcon.
    /// </summary>
    protected override void ApplyHideHitIcon()
    {
        foreach (var hitIconObjects in hitIconObjectInstanced)
        {
            foreach (var hitIconObject in hitIconObjects)
            {
                NGUITools.SetActiveSelf(hitIconObject.gameObject, false);
            }
        }
    }
    /// <summary>
    /// Stops and rewinds every tween and resets their scales, then plays one of them: tween 1 for
    /// Strong and Invalid, tween 2 for Weak, and tween 0 for anything else.
    /// </summary>
    private void ApplyHitIconPlayAnimation(UICompornentsPackage hitIconObject, Strength power = Strength.None)
    {
        foreach (var e in hitIconObject.tween)
        {
            e.ResetToBeginning();
            e.enabled = false;
            e.transform.localScale = Vector3.one;
        }
        UITweener currentPlayer;
        switch (power)
        {
            default:
                currentPlayer = hitIconObject.tween[0];
                break;
            case Strength.Strong:
                currentPlayer = hitIconObject.tween[1];
                break;
            case Strength.Weak:
                currentPlayer = hitIconObject.tween[2];
                break;
            case Strength.Invalid:
                currentPlayer = hitIconObject.tween[1];
                break;
        }
        currentPlayer.ResetToBeginning();
        currentPlayer.enabled = true;
        currentPlayer.PlayForward();
    }
    /// <summary>
    /// Scans row index for the first inactive icon; if all are active, the loop ends on the last
    /// index and that icon is reused. The icon is reset to the base scale, undoing poison
    /// enlargement. It is then moved to the viewport position converted by uiCamera, with z forced
    /// to 0, and given the row index as widget depth.
    /// </summary>
    private UICompornentsPackage GetUnActiveHitIcon(int index, Vector3 position)
    {
        //ヒットアイコンの場所を探して、非表示中のものを表示して、カウントを更新する
        int currentHitIconIndex = 0;
        for (int i = 0; i < hitIconObjectInstanced[index].Count; i++)
        {
            currentHitIconIndex = i;
            if (!hitIconObjectInstanced[index][i].gameObject.activeSelf)
            {
                break;
            }
        }
        //次のHitIconのオブジェクトを調べる
        UICompornentsPackage currentHitIconObject = hitIconObjectInstanced[index][currentHitIconIndex];
        //位置を設定して
        currentHitIconObject.transform.localScale = uiProperty.hitIconLocalScale;
        NGUITools.SetActiveSelf(currentHitIconObject.gameObject, true);
        Vector3 pos = uiCamera.ViewportToWorldPoint(position);
        currentHitIconObject.transform.position = new Vector3(pos.x, pos.y, 0f);

        //DepthController
        DepthController d = currentHitIconObject.GetComponent<DepthController>();
        d.SetWidgetDepth(index);

        //有効にする
        NGUITools.SetActiveSelf(currentHitIconObject.gameObject, true);
        return currentHitIconObject;
    }
    /// <summary>
    /// characterStatus is required despite its null default. The suffer loop writes one image
    /// skinner per listed suffer, so the HUD needs at least as many imageSkinner entries as
    /// suffers.
    /// </summary>
    protected override void ApplyCharacterHudContent(int index, CharacterStateControl characterStatus = null)
    {
        hudObjectInstanced[index].gauge[0].SetMax(characterStatus.maxHp);
        hudObjectInstanced[index].gauge[0].SetValue(characterStatus.hp);
        hudObjectInstanced[index].gauge[1].SetValue(characterStatus.ap);
        var skillOrder = characterStatus.skillOrder;
        if (skillOrder < 0)
        {
            hudObjectInstanced[index].text[0].text = "-";
        }
        else
        {
            hudObjectInstanced[index].text[0].text = skillOrder.ToString();
        }
        hudObjectInstanced[index].gauge[2].SetValue(characterStatus.currentSufferState.sufferOrderList.Count);
        TweenTransitionWidget transitTween = hudObjectInstanced[index].tween[1] as TweenTransitionWidget;
        // currentSpriteIndex starts at 1 and gains one each time i starts a new group of
        // maxHudSufferGroups. With a group size of 4 and 5 suffers, it rises at i = 0 and i = 4,
        // ending at 3, which becomes the transition tween's max.
        int currentSpriteIndex = 1;
        bool onSufferStatus = false;
        for (int i = 0; i < characterStatus.currentSufferState.sufferOrderList.Count; i++)
        {
            switch (characterStatus.currentSufferState.sufferOrderList[i])
            {
                case SufferStateProperty.SufferType.Poison:
                    hudObjectInstanced[index].imageSkinner[i].value = 0;
                    break;
                case SufferStateProperty.SufferType.Confusion:
                    hudObjectInstanced[index].imageSkinner[i].value = 1;
                    break;
                case SufferStateProperty.SufferType.Paralysis:
                    hudObjectInstanced[index].imageSkinner[i].value = 2;
                    break;
                case SufferStateProperty.SufferType.Sleep:
                    hudObjectInstanced[index].imageSkinner[i].value = 3;
                    break;
                case SufferStateProperty.SufferType.Stun:
                    hudObjectInstanced[index].imageSkinner[i].value = 4;
                    break;
                case SufferStateProperty.SufferType.SkillLock:
                    hudObjectInstanced[index].imageSkinner[i].value = 5;
                    break;
                case SufferStateProperty.SufferType.AttackUp:
                    hudObjectInstanced[index].imageSkinner[i].value = 6;
                    break;
                case SufferStateProperty.SufferType.AttackDown:
                    hudObjectInstanced[index].imageSkinner[i].value = 7;
                    break;
                case SufferStateProperty.SufferType.DefenceUp:
                    hudObjectInstanced[index].imageSkinner[i].value = 8;
                    break;
                case SufferStateProperty.SufferType.DefenceDown:
                    hudObjectInstanced[index].imageSkinner[i].value = 9;
                    break;
                case SufferStateProperty.SufferType.SpAttackUp:
                    hudObjectInstanced[index].imageSkinner[i].value = 10;
                    break;
                case SufferStateProperty.SufferType.SpAttackDown:
                    hudObjectInstanced[index].imageSkinner[i].value = 11;
                    break;
                case SufferStateProperty.SufferType.SpDefenceUp:
                    hudObjectInstanced[index].imageSkinner[i].value = 12;
                    break;
                case SufferStateProperty.SufferType.SpDefenceDown:
                    hudObjectInstanced[index].imageSkinner[i].value = 13;
                    break;
                case SufferStateProperty.SufferType.SpeedUp:
                    hudObjectInstanced[index].imageSkinner[i].value = 14;
                    break;
                case SufferStateProperty.SufferType.SpeedDown:
                    hudObjectInstanced[index].imageSkinner[i].value = 15;
                    break;
                case SufferStateProperty.SufferType.Counter:
                    hudObjectInstanced[index].imageSkinner[i].value = 16;
                    break;
                case SufferStateProperty.SufferType.Reflection:
                    hudObjectInstanced[index].imageSkinner[i].value = 17;
                    break;
                case SufferStateProperty.SufferType.Protect:
                    hudObjectInstanced[index].imageSkinner[i].value = 18;
                    break;
                case SufferStateProperty.SufferType.PowerCharge:
                    hudObjectInstanced[index].imageSkinner[i].value = 21;
                    break;
                case SufferStateProperty.SufferType.HitRateUp:
                    hudObjectInstanced[index].imageSkinner[i].value = 22;
                    break;
                case SufferStateProperty.SufferType.HitRateDown:
                    hudObjectInstanced[index].imageSkinner[i].value = 23;
                    break;
                case SufferStateProperty.SufferType.SatisfactionRateUp:
                    hudObjectInstanced[index].imageSkinner[i].value = 24;
                    break;
                case SufferStateProperty.SufferType.SatisfactionRateDown:
                    hudObjectInstanced[index].imageSkinner[i].value = 25;
                    break;
            }

            if (i % maxHudSufferGroups == 0)
            {
                currentSpriteIndex++;
            }
            onSufferStatus = true;
        }
        hudObjectInstanced[index].uiCompornentSkinner[0].SetSkins(characterStatus.isEnemy ? 1 : 0);
        // The highlight tween runs only for the character whose skill order is 1; all others are
        // stopped at factor 0.
        if (characterStatus.skillOrder == 1)
        {
            hudObjectInstanced[index].tween[0].ResetToBeginning();
            hudObjectInstanced[index].tween[0].enabled = true;
        }
        else
        {
            hudObjectInstanced[index].tween[0].enabled = false;
            hudObjectInstanced[index].tween[0].tweenFactor = 0;
            hudObjectInstanced[index].tween[0].ResetToBeginning();
        }
        hudObjectInstanced[index].uiTextReplacer[0].SetValue(0, new TextReplacerValue(characterStatus.name));

        transitTween.max = currentSpriteIndex;
        transitTween.Reset(0);

        // With no suffers, the transition tween stays stopped with max 1.
        if (!onSufferStatus)
        {
            transitTween.enabled = false;
        }
        else
        {
            transitTween.PlayForward();
            transitTween.enabled = true;
        }

        //生存か
        if (characterStatus.hp > 0)
        {
            // Alive HUDs stop tween 2; at 0 HP or less it is replayed from the start.
            hudObjectInstanced[index].tween[2].enabled = false;
            hudObjectInstanced[index].tween[2].ResetToBeginning();
        }
        else
        {
            hudObjectInstanced[index].tween[2].enabled = true;
            hudObjectInstanced[index].tween[2].ResetToBeginning();
            hudObjectInstanced[index].tween[2].PlayForward();
        }
    }
    /// <summary>
    /// Shown only if isShow is true and position lies strictly inside the viewport, with x and y
    /// between 0 and 1 and z above 0, in front of the camera. The converted world z sets draw order
    /// through ApplyDepthController, while the HUD itself takes its parent's z.
    /// </summary>
    protected override void ApplyCharacterHudPosition(int index, bool isShow, Vector3 position = default(Vector3))
    {
        bool onShow =
            position.z > 0 &&
            position.x > 0 &&
            position.x < 1 &&
            position.y > 0 &&
            position.y < 1 &&
            isShow;
        NGUITools.SetActiveSelf(hudObjectInstanced[index].gameObject, onShow);
        if (!onShow)
        {
            return;
        }
        Vector3 pos = uiCamera.ViewportToWorldPoint(position);
        float zDepth = pos.z;
        pos.Set(pos.x, pos.y, hudObjectInstanced[index].transform.parent.transform.position.z);
        hudObjectInstanced[index].transform.position = pos;
        ApplyDepthController(hudObjectDepthController[index], zDepth);
    }
    protected override void ApplyCharacterHudReset(int index)
    {
        hudObjectInstanced[index].gauge[0].Reset();
    }
    /// <summary>
    /// The index addresses hudColliderInstanced, which lines up one-to-one with hudObjectInstanced.
    /// </summary>
    protected override void ApplyCharacterHudCollider(int index,bool isEnable)
    {
        hudColliderInstanced[index].enabled = isEnable;
    }
    /// <summary>
    /// Uses the same viewport test and depth handling as ApplyCharacterHudPosition, but the arrow
    /// keeps its own current z.
    /// </summary>
    protected override void ApplyCurrentSelectArrow(bool isEnable, Vector3 position = default)
    {
        bool onShow =
            position.z > 0 &&
            position.x > 0 &&
            position.x < 1 &&
            position.y > 0 &&
            position.y < 1 &&
            isEnable;
        NGUITools.SetActiveSelf(currentSelectCharacterIcon.gameObject, onShow);
        if (!onShow)
        {
            return;
        }
        if (arrowDepthController == null)
        {
            arrowDepthController = currentSelectCharacterIcon.GetComponent<DepthController>();
        }
        Vector3 pos = uiCamera.ViewportToWorldPoint(position);
        float zDepth = pos.z;
        pos.Set(pos.x, pos.y, currentSelectCharacterIcon.transform.position.z);
        currentSelectCharacterIcon.transform.position = pos;
        ApplyDepthController(arrowDepthController, zDepth);
    }
    /// <summary>
    /// Converts a world z into a widget depth that falls as z grows: z = 0.5 gives int.MaxValue -
    /// 5000000 = 2142483647, so nearer objects get higher depth values.
    /// </summary>
    private void ApplyDepthController(DepthController d,float z)
    {
        int sortOrder = int.MaxValue - Mathf.RoundToInt(z * 10000000);
        d.SetWidgetDepth(sortOrder);
    }
    protected override void ApplyCharacterHudBoss(int index,bool isBoss)
    {
        hudObjectInstanced[index].uiCompornentSkinner[1].SetSkins(isBoss ? 1 : 0);
    }
    /// <summary>
    /// Fills the enemy panel only when shown. Tolerance entries 0 to 6 go to skinners 0 to 6, and
    /// entries 7 to 12 go to skinners 12, 11, 10, 9, 7 and 8 in that order. Entry 13 goes to
    /// skinner 13.
    /// </summary>
    protected override void ApplyEnemyDescription(bool isShow, CharacterStateControl characterStatus = null)
    {
        NGUITools.SetActiveSelf(enemyStatusDescription.gameObject, isShow);
        if (!isShow)
        {
            return;
        }
        int[] toleranceSetSkin = this.GetToleranceSetSkin(characterStatus.tolerance);
        enemyStatusDescription.uiCompornentSkinner[0].SetSkins(toleranceSetSkin[0]);
        enemyStatusDescription.uiCompornentSkinner[1].SetSkins(toleranceSetSkin[1]);
        enemyStatusDescription.uiCompornentSkinner[2].SetSkins(toleranceSetSkin[2]);
        enemyStatusDescription.uiCompornentSkinner[3].SetSkins(toleranceSetSkin[3]);
        enemyStatusDescription.uiCompornentSkinner[4].SetSkins(toleranceSetSkin[4]);
        enemyStatusDescription.uiCompornentSkinner[5].SetSkins(toleranceSetSkin[5]);
        enemyStatusDescription.uiCompornentSkinner[6].SetSkins(toleranceSetSkin[6]);
        enemyStatusDescription.uiCompornentSkinner[12].SetSkins(toleranceSetSkin[7]);
        enemyStatusDescription.uiCompornentSkinner[11].SetSkins(toleranceSetSkin[8]);
        enemyStatusDescription.uiCompornentSkinner[10].SetSkins(toleranceSetSkin[9]);
        enemyStatusDescription.uiCompornentSkinner[9].SetSkins(toleranceSetSkin[10]);
        enemyStatusDescription.uiCompornentSkinner[7].SetSkins(toleranceSetSkin[11]);
        enemyStatusDescription.uiCompornentSkinner[8].SetSkins(toleranceSetSkin[12]);
        enemyStatusDescription.uiCompornentSkinner[13].SetSkins(toleranceSetSkin[13]);
        
        //各パラメータをセットする
        enemyStatusDescription.text[0].text = characterStatus.name;
        enemyStatusDescription.uiTextReplacer[0].value = this.GetEvolutionStepSetTextReplacer(characterStatus.evolutionStep);
        enemyStatusDescription.uiTextReplacer[0].Apply();
        enemyStatusDescription.uiTextReplacer[1].value = this.GetSpeciesSetTextReplacer(characterStatus.species);
        enemyStatusDescription.uiTextReplacer[1].Apply();
    }
    /// <summary>
    /// Activity changes only when it differs from the request; the skin is set on every visible
    /// call: 0 for None, 2 for Weak, and 1 for Strong and Invalid.
    /// </summary>
    protected override void ApplyManualSelectTarget(int index,bool isShow, Strength iconType = Strength.None)
    {
        if (isShow != manualSelectTargetObjectInstanced[index].gameObject.activeSelf)
        {
            NGUITools.SetActiveSelf(manualSelectTargetObjectInstanced[index].gameObject, isShow);
        }
        if (isShow)
        {
            switch (iconType)
            {
                case Strength.None:
                    manualSelectTargetObjectInstanced[index].uiCompornentSkinner[0].SetSkins(0);
                    break;
                case Strength.Strong:
                    manualSelectTargetObjectInstanced[index].uiCompornentSkinner[0].SetSkins(1);
                    break;
                case Strength.Weak:
                    manualSelectTargetObjectInstanced[index].uiCompornentSkinner[0].SetSkins(2);
                    break;
                case Strength.Invalid:
                    manualSelectTargetObjectInstanced[index].uiCompornentSkinner[0].SetSkins(1);
                    break;
            }
        }
    }
    /// <summary>
    /// Applies the same activity rule and skin mapping as ApplyManualSelectTarget, to the tolerance
    /// icon in the same slot.
    /// </summary>
    protected override void ApplyTargetToleranceIcon(int index, bool isShow, Strength iconType = Strength.None)
    {
        if (isShow != toleranceIconObjectInstanced[index].gameObject.activeSelf)
        {
            NGUITools.SetActiveSelf(toleranceIconObjectInstanced[index].gameObject, isShow);
        }
        if (isShow)
        {
            switch (iconType)
            {
                case Strength.None:
                    toleranceIconObjectInstanced[index].uiCompornentSkinner[0].SetSkins(0);
                    break;
                case Strength.Strong:
                    toleranceIconObjectInstanced[index].uiCompornentSkinner[0].SetSkins(1);
                    break;
                case Strength.Weak:
                    toleranceIconObjectInstanced[index].uiCompornentSkinner[0].SetSkins(2);
                    break;
                case Strength.Invalid:
                    toleranceIconObjectInstanced[index].uiCompornentSkinner[0].SetSkins(1);
                    break;
            }
        }
    }

    /// <summary>
    /// Inactive markers are not moved; active ones take x and y from the viewport conversion and
    /// keep their parent's z.
    /// </summary>
    protected override void ApplyManualSelectTargetReposition(int index,Vector3 position)
    {
        if (!manualSelectTargetObjectInstanced[index].gameObject.activeInHierarchy)
        {
            return;
        }
        Vector3 pos = uiCamera.ViewportToWorldPoint(position);
        manualSelectTargetObjectInstanced[index].transform.position = new Vector3(pos.x, pos.y, manualSelectTargetObjectInstanced[index].transform.parent.transform.position.z);
    }
    protected override void ApplyTargetToleranceIconReposition(int index, Vector3 position)
    {
        if (!toleranceIconObjectInstanced[index].gameObject.activeInHierarchy)
        {
            return;
        }
        Vector3 pos = uiCamera.ViewportToWorldPoint(position);
        toleranceIconObjectInstanced[index].transform.position = new Vector3(pos.x, pos.y, toleranceIconObjectInstanced[index].transform.parent.transform.position.z);
    }
    /// <summary>
    /// With isElableShopMoveDigistoneZero true, the dialog uses skin 0 when revival is possible and
    /// 1 otherwise; when it is false, skin 0 is forced. The close callback is passed only on hide.
    /// </summary>
    protected override void ApplyEnableCharacterRevivalWindow(bool isShow, bool isPossibleRevival = false, Action onFinishedAction = null)
    {
        if (isShow)
        {
            if (isElableShopMoveDigistoneZero)
            {
                characterRevivalDialog.uiCompornentSkinner[0].SetSkins(isPossibleRevival ? 0 : 1);
            }
            else
            {
                characterRevivalDialog.uiCompornentSkinner[0].SetSkins(0);
            }
            
            AppCoroutine.Start(WaitopenCloseDialog(isShow, characterRevivalDialog));
        }
        else
        {
            AppCoroutine.Start(WaitopenCloseDialog(isShow, characterRevivalDialog, onFinishedAction));
        }
    }
    protected override void ApplyAutoPlay(bool isEnable)
    {
        autoPlayButton.uiCompornentSkinner[0].SetSkins(isEnable ? 1 : 0);
    }
    protected override void Apply2xPlay(bool isEnable)
    {
        x2PlayButton.toggle[0].value= isEnable;
    }
    /// <summary>
    /// Requires a non-null characterStatus with at least three skillStatus entries, since skills 1
    /// and 2 are shown. The leader skill name goes through replacer value 0 when present and value
    /// 1 otherwise, while the leader description is written either way.
    /// </summary>
    protected override void ApplyMonsterDescription(bool isShow,CharacterStateControl characterStatus, int currentSelectCharacter)
    {
        NGUITools.SetActiveSelf(characterStatusDescription.gameObject, isShow);
        if (!isShow)
        {
            return;
        }

        //各パラメータをセットする
        characterStatusDescription.text[0].text = characterStatus.name;
        characterStatusDescription.text[1].text = characterStatus.level.ToString();
        characterStatusDescription.uiTextReplacer[0].value = this.GetEvolutionStepSetTextReplacer(characterStatus.evolutionStep);
        characterStatusDescription.uiTextReplacer[0].Apply();
        characterStatusDescription.uiTextReplacer[1].value = this.GetSpeciesSetTextReplacer(characterStatus.species);
        characterStatusDescription.uiTextReplacer[1].Apply();
        characterStatusDescription.text[3].text = characterStatus.defaultMaxHp.ToString();
        characterStatusDescription.text[4].text = characterStatus.playerStatus.attackPower.ToString();
        characterStatusDescription.text[5].text = characterStatus.playerStatus.defencePower.ToString();
        characterStatusDescription.text[6].text = characterStatus.playerStatus.specialAttackPower.ToString();
        characterStatusDescription.text[7].text = characterStatus.playerStatus.specialDefencePower.ToString();
        characterStatusDescription.text[8].text = characterStatus.playerStatus.speed.ToString();
        characterStatusDescription.text[9].text = characterStatus.luck.ToString();
        if (characterStatus.isHavingLeaderSkill)
        {
            characterStatusDescription.uiTextReplacer[2].value = 0;
            characterStatusDescription.uiTextReplacer[2].SetValue(0, new TextReplacerValue(characterStatus.leaderSkillStatus.name));
        }
        else
        {
            characterStatusDescription.uiTextReplacer[2].value = 1;
        }
        characterStatusDescription.uiTextReplacer[2].Apply();
        characterStatusDescription.uiTextReplacer[3].SetValue(0, new TextReplacerValue(characterStatus.friendshipLevel));
        characterStatusDescription.uiTextReplacer[3].SetValue(1, new TextReplacerValue(characterStatus.maxFriendshipLevel));
        characterStatusDescription.uiTextReplacer[3].Apply();
        characterStatusDescription.text[11].text = characterStatus.skillStatus[1].name;
        characterStatusDescription.text[12].text = characterStatus.skillStatus[2].name;
        characterStatusDescription.text[2].text = characterStatus.leaderSkillStatus.description;
        characterStatusDescription.text[10].text = (characterStatus.skillStatus[1]).description;
        characterStatusDescription.text[13].text = (characterStatus.skillStatus[2]).description;
        characterStatusDescription.uiCompornentSkinner[0].SetSkins(characterStatus.arousal);
        int[] toleranceSetSkin = this.GetToleranceSetSkin(characterStatus.tolerance);
        characterStatusDescription.uiCompornentSkinner[1].SetSkins(toleranceSetSkin[0]);
        characterStatusDescription.uiCompornentSkinner[2].SetSkins(toleranceSetSkin[1]);
        characterStatusDescription.uiCompornentSkinner[3].SetSkins(toleranceSetSkin[2]);
        characterStatusDescription.uiCompornentSkinner[4].SetSkins(toleranceSetSkin[3]);
        characterStatusDescription.uiCompornentSkinner[5].SetSkins(toleranceSetSkin[4]);
        characterStatusDescription.uiCompornentSkinner[6].SetSkins(toleranceSetSkin[5]);
        characterStatusDescription.uiCompornentSkinner[7].SetSkins(toleranceSetSkin[6]);
        characterStatusDescription.uiCompornentSkinner[8].SetSkins(toleranceSetSkin[7]);
        characterStatusDescription.uiCompornentSkinner[9].SetSkins(toleranceSetSkin[8]);
        characterStatusDescription.uiCompornentSkinner[10].SetSkins(toleranceSetSkin[9]);
        characterStatusDescription.uiCompornentSkinner[11].SetSkins(toleranceSetSkin[10]);
        characterStatusDescription.uiCompornentSkinner[12].SetSkins(toleranceSetSkin[11]);
        characterStatusDescription.uiCompornentSkinner[13].SetSkins(toleranceSetSkin[12]);
        characterStatusDescription.uiCompornentSkinner[14].SetSkins(toleranceSetSkin[13]);
        int[] talentSetSkin = this.GetTalentSetSkin(characterStatus.talent);
        characterStatusDescription.uiCompornentSkinner[15].SetSkins(talentSetSkin[0]);
        characterStatusDescription.uiCompornentSkinner[16].SetSkins(talentSetSkin[1]);
        characterStatusDescription.uiCompornentSkinner[17].SetSkins(talentSetSkin[2]);
        characterStatusDescription.uiCompornentSkinner[18].SetSkins(talentSetSkin[3]);
        characterStatusDescription.uiCompornentSkinner[19].SetSkins(talentSetSkin[4]);
        characterStatusDescription.uiCompornentSkinner[20].SetSkins(talentSetSkin[5]);

        // Refreshes the panel on the current uiRoot after all values are written.
        this.uiRoot.GetComponent<UIPanel>().Refresh();
    }
    /// <summary>
    /// 生体防御のスキンインデックスを取得する。
    /// </summary>
    /// <param name="tolerance">Tolerance.</param>
    /// <returns>The tolerance set skin.</returns>
    private int[] GetToleranceSetSkin(Tolerance tolerance)
    {
        return new int[]
        {
            this.GetStrengthToSkinIndex(tolerance.none),
            this.GetStrengthToSkinIndex(tolerance.red),
            this.GetStrengthToSkinIndex(tolerance.blue),
            this.GetStrengthToSkinIndex(tolerance.yellow),
            this.GetStrengthToSkinIndex(tolerance.green),
            this.GetStrengthToSkinIndex(tolerance.white),
            this.GetStrengthToSkinIndex(tolerance.black),
            this.GetStrengthToSkinIndex(tolerance.poison),
            this.GetStrengthToSkinIndex(tolerance.confusion),
            this.GetStrengthToSkinIndex(tolerance.paralysis),
            this.GetStrengthToSkinIndex(tolerance.sleep),
            this.GetStrengthToSkinIndex(tolerance.stun),
            this.GetStrengthToSkinIndex(tolerance.skillLock),
            this.GetStrengthToSkinIndex(tolerance.instantDeath),
        };
    }

    /// <summary>
    /// StrengthからスキンのインデックスをRetrieveする
    /// </summary>
    /// <returns>The strength to skin index.</returns>
    /// <param name="strength">Strength.</param>
    private int GetStrengthToSkinIndex(Strength strength)
    {
        switch (strength)
        {
            case Strength.None:
            default:
                return 0;
            case Strength.Weak:
                return 2;
            case Strength.Strong:
            case Strength.Invalid:
                return 1;
        }
    }

    /// <summary>
    /// The enum value is used as the replacer index, except AmorPhase2, which maps to 6.
    /// </summary>
    private int GetEvolutionStepSetTextReplacer(EvolutionStep evolutionStep)
    {
        switch (evolutionStep)
        {
            case EvolutionStep.AmorPhase2:
                return 6;
        }
        return (int)evolutionStep;
    }
    /// <summary>
    /// Groups steps into four skins: Growth, Maturation and AmorPhase1 give 1, Perfect gives 2,
    /// Ultimate and AmorPhase2 give 3, and every other step gives 0.
    /// </summary>
    private int GetEvolutionStepSetSkinner(EvolutionStep evolutionStep)
    {
        switch (evolutionStep)
        {
            case EvolutionStep.GrowthPhase:
            case EvolutionStep.MaturationPhase:
            case EvolutionStep.AmorPhase1:
                return 1;
            case EvolutionStep.PerfectPhase:
                return 2;
            case EvolutionStep.UltimatePhase:
            case EvolutionStep.AmorPhase2:
                return 3;
        }
        return 0;
    }


    private int GetSpeciesSetTextReplacer(Species species)
    {
        return (int)species;
    }

    /// <summary>
    /// Casts each talent field to its skin index in the order hp, attack, defence, special attack,
    /// special defence, speed, matching skinners 15 to 20 of the character description.
    /// </summary>
    private int[] GetTalentSetSkin(Talent talent)
    {
        return new int[]
        {
            (int)talent.hp,
            (int)talent.attack,
            (int)talent.defence,
            (int)talent.specialAttack,
            (int)talent.specialDefence,
            (int)talent.speed,
        };
    }

    /// <summary>
    /// The total is the number of waves in hierarchyData. For wave 2 of 3 in round 4, the item
    /// field and menu get 2, 4 and 3, the start banner gets 2 and 3, and the round start field gets
    /// 4.
    /// </summary>
    protected override void ApplyWaveAndRound(int wave, int round)
    {
        TextReplacerValue waveT = new TextReplacerValue(wave);
        TextReplacerValue roundT = new TextReplacerValue(round);
        TextReplacerValue maxhierarchyT = new TextReplacerValue(hierarchyData.batteWaves.Length);
        ItemInfoField.uiTextReplacer[0].SetValue(0, waveT);
        ItemInfoField.uiTextReplacer[0].SetValue(1, roundT);
        ItemInfoField.uiTextReplacer[0].SetValue(2, maxhierarchyT);

        battleStartActionField.uiTextReplacer[0].SetValue(0, waveT);
        battleStartActionField.uiTextReplacer[0].SetValue(1, maxhierarchyT);

        menuDialog.uiTextReplacer[0].SetValue(0, waveT);
        menuDialog.uiTextReplacer[0].SetValue(1, roundT);
        menuDialog.uiTextReplacer[0].SetValue(2, maxhierarchyT);

        roundStartField.uiTextReplacer[0].SetValue(0, roundT);
        roundStartField.uiTextReplacer[0].SetValue(0, roundT);
    }
    /// <summary>
    /// Enemy or player side sets skinner 1, and CharacterStateControl must be non-null. Paralysis,
    /// Sleep, Stun and PowerCharge map to skins 0, 1, 2 and 3 of skinner 0; other suffer types
    /// leave it as it was.
    /// </summary>
    protected override void ApplyWarning(SufferStateProperty.SufferType sufferType, CharacterStateControl CharacterStateControl = null)
    {
        warningField.uiCompornentSkinner[1].SetSkins(CharacterStateControl.isEnemy ? 1 : 0);
        switch (sufferType)
        {
            case SufferStateProperty.SufferType.Paralysis:
                warningField.uiCompornentSkinner[0].SetSkins(0);
                break;
            case SufferStateProperty.SufferType.Stun:
                warningField.uiCompornentSkinner[0].SetSkins(2);
                break;
            case SufferStateProperty.SufferType.Sleep:
                warningField.uiCompornentSkinner[0].SetSkins(1);
                break;
            case SufferStateProperty.SufferType.PowerCharge:
                warningField.uiCompornentSkinner[0].SetSkins(3);
                break;
        }
    }
    /// <summary>
    /// Counts go to both the on-screen item field and the menu dialog, so they stay in step.
    /// </summary>
    protected override void ApplyDroppedItemNumber(int normalItems, int rareItems)
    {
        ItemInfoField.text[1].text = normalItems.ToString();
        ItemInfoField.text[2].text = rareItems.ToString();

        menuDialog.text[5].text = normalItems.ToString();
        menuDialog.text[6].text = rareItems.ToString();
    }
    protected override void ApplyChipNumber(int gettedChipNumber)
    {
        menuDialog.text[4].text = gettedChipNumber.ToString();
    }
    protected override void ApplyExpNumber(int gettedExpNumber)
    {
        menuDialog.text[7].text = gettedExpNumber.ToString();
    }
    /// <summary>
    /// Opening enables or disables the retire button's collider and sets skin 0 or 1 to match; the
    /// close callback is passed only on hide.
    /// </summary>
    protected override void ApplyShowMenuWindow(bool isShow, bool isEnableRetire = true, Action onFinishedAction = null)
    {
        if (isShow)
        {
            menuDialog.button[0].gameObject.GetComponent<Collider>().enabled = isEnableRetire;
            menuDialog.uiCompornentSkinner[1].SetSkins(isEnableRetire ? 0 : 1);
            AppCoroutine.Start(WaitopenCloseDialog(isShow, menuDialog));
        }
        else
        {
            AppCoroutine.Start(WaitopenCloseDialog(isShow, menuDialog, onFinishedAction));
        }
    }
    /// <summary>
    /// Opening the retire dialog switches the menu and continue dialogs to skin 1. Closing runs the
    /// caller's action and then restores both to skin 0, inside the callback handed to the close
    /// animation.
    /// </summary>
    protected override void ApplyShowRetireWindow(bool isShow, Action onFinishedAction = null)
    {
        if (isShow)
        {
            menuDialog.uiCompornentSkinner[0].SetSkins(1);
            continueDialog.uiCompornentSkinner[1].SetSkins(1);
            AppCoroutine.Start(WaitopenCloseDialog(isShow, retireDialog));
        }
        else
        {
            Action a = () =>
            {
                if (onFinishedAction != null)
                {
                    onFinishedAction();
                }
                menuDialog.uiCompornentSkinner[0].SetSkins(0);
                continueDialog.uiCompornentSkinner[1].SetSkins(0);
            };
            AppCoroutine.Start(WaitopenCloseDialog(isShow, retireDialog,a));
        }
    }
    /// <summary>
    /// The stone count goes to both the revival and continue dialogs.
    /// </summary>
    protected override void ApplyDigiStoneNumber(int digiStoneNumber)
    {
        characterRevivalDialog.text[3].text = digiStoneNumber.ToString();
        continueDialog.text[1].text = digiStoneNumber.ToString();
    }
    /// <summary>
    /// A cost below 3 uses skin 1 of skinner 0, otherwise skin 0. With the shop flag on, skinner 2
    /// shows 1 when the player is short: needing 5 with 3 held gives 1, needing 3 with 3 held gives
    /// 0.
    /// </summary>
    protected override void ApplyContinueNeedDigiStone(int needDigiStone, int currentDigistone)
    {
        continueDialog.uiTextReplacer[0].SetValue(0, new TextReplacerValue(needDigiStone));
        if (needDigiStone < 3)
        {
            continueDialog.uiCompornentSkinner[0].SetSkins(1);
        }
        else
        {
            continueDialog.uiCompornentSkinner[0].SetSkins(0);
        }

        if (isElableShopMoveDigistoneZero)
        {
            continueDialog.uiCompornentSkinner[2].SetSkins(currentDigistone >= needDigiStone ? 0 : 1);
        }
        else
        {
            continueDialog.uiCompornentSkinner[2].SetSkins(0);
        }
    }
    protected override void ApplyAreaName(string areaName)
    {
        menuDialog.text[3].text = areaName;
    }
    /// <summary>
    /// Opening redraws the current help page by passing the same index twice, and puts the menu
    /// into skin 1. Closing restores the menu skin inside the close callback, after the caller's
    /// action.
    /// </summary>
    protected override void ApplyShowHideHelpWindow(bool isShow, Action onFinishedAction = null)
    {
        if (isShow)
        {
            ApplyHelpImage(currentHelpImage, currentHelpImage);
            menuDialog.uiCompornentSkinner[0].SetSkins(1);
            AppCoroutine.Start(WaitopenCloseDialog(isShow, helpDialog));
        }
        else
        {
            Action a = () =>
            {
                if (onFinishedAction != null)
                {
                    onFinishedAction();
                }
                menuDialog.uiCompornentSkinner[0].SetSkins(0);
            };
            AppCoroutine.Start(WaitopenCloseDialog(isShow, helpDialog,a));
        }
    }
    /// <summary>
    /// rawImage[0] gets the outgoing page and rawImage[1] the incoming one. rawImage[0] is turned
    /// off and back on, so it passes through an inactive state each call. Only the dot at
    /// nextNumber is highlighted. Both indices must be valid for BattleHelpImages.images.
    /// </summary>
    private void ApplyHelpImage(int previousNumber, int nextNumber)
    {
        NGUITools.SetActiveSelf(helpDialog.rawImage[0].gameObject, false);
        helpDialog.rawImage[0].mainTexture = BattleHelpImages.images[previousNumber];
        NGUITools.SetActiveSelf(helpDialog.rawImage[0].gameObject, true);
        helpDialog.rawImage[1].mainTexture = BattleHelpImages.images[nextNumber];
        for (int i = 0; i < HelpDialogDotObjectInstanced.Count; i++)
        {
            HelpDialogDotObjectInstanced[i].uiCompornentSkinner[0].SetSkins(i == nextNumber ? 1 : 0);
        }
    }
    /// <summary>
    /// Disables the continue and skill select colliders while the shop is open and re-enables them
    /// when it closes.
    /// </summary>
    protected void ApplyDigiStoneShopWindow(bool isShowShop)
    {
        continueUiCp.SetColliderActive(!isShowShop);
        skillSelectUiCp.SetColliderActive(!isShowShop);
    }
    /// <summary>
    /// Always rewinds and stops the swipe tween; with isReset false, it then plays it forward.
    /// </summary>
    protected override void ApplyTurnActionBarSwipeout(bool isReset)
    {
        skillNameText.tween[0].ResetToBeginning();
        skillNameText.tween[0].enabled = false;
        if (isReset)
        {
            return;
        }
        skillNameText.tween[0].enabled = true;
        skillNameText.tween[0].PlayForward();
    }
    /// <summary>
    /// Uses pool entry i for drop i, so startPosition and isRare must have the same length, no more
    /// than maxEnemiesLenght. Each item jumps to its viewport start and flies with iTween to the
    /// normal or rare counter, then all items blink. The counter flashes play once the full UI
    /// action time has passed.
    /// </summary>
    protected override IEnumerator ApplyDroppedItemMove(Vector3[] startPosition, bool[] isRare)
    {
        bool onNormalFlash = false;
        bool onRareFlash = false;
        for (int i = 0; i < startPosition.Length; i++)
        {
            NGUITools.SetActiveSelf(droppingItemObjectInstanced[i].gameObject, true);
            droppingItemObjectInstanced[i].uiCompornentSkinner[0].SetSkins(isRare[i] ? 1 : 0);
            droppingItemObjectInstanced[i].tween[0].enabled = false;
            droppingItemObjectInstanced[i].tween[0].ResetToBeginning();
            //初期位置の計算
            Vector3 pos = uiCamera.ViewportToWorldPoint(startPosition[i]);
            pos.Set(pos.x, pos.y, 0);
            droppingItemObjectInstanced[i].transform.position = pos;
            //アニメーション
            Hashtable movedHash = new Hashtable();
            movedHash.Add("position", ItemInfoField.gameObjects[isRare[i] ? 1 : 0].transform.position);
            movedHash.Add("time", uiProperty.droppingItemMoveDuration.GetTimeScaleDivided());
            movedHash.Add("easetype", uiProperty.droppingItemMoveEaseType);
            iTween.MoveTo(droppingItemObjectInstanced[i].gameObject, movedHash);
            if (isRare[i])
            {
                onRareFlash = true;
            }
            else
            {
                onNormalFlash = true;
            }
        }

        //移動終了まで待機
        IEnumerator wait = WaitForCertainPeriodTimeAction(uiProperty.droppingItemMoveDuration.GetTimeScaleDivided());
        // The wait enumerator is stepped by hand, so its yields pass through this coroutine
        // without a nested StartCoroutine.
        while (wait.MoveNext())
        {
            yield return wait.Current;
        }

        //点滅処理
        for (int i = 0; i < startPosition.Length; i++)
        {
            droppingItemObjectInstanced[i].tween[0].PlayForward();
        }
        //持ち物のWindowまで待機
        wait = WaitForCertainPeriodTimeAction((uiProperty.droppingItemUIActionDuration - uiProperty.droppingItemMoveDuration).GetTimeScaleDivided());
        // The second wait covers only the remainder: with an action duration of 1.5 and a move
        // duration of 1.0, it waits 0.5 before GetTimeScaleDivided is applied.
        while (wait.MoveNext())
        {
            yield return wait.Current;
        }
        // Each counter flashes only if at least one drop of its kind was sent.
        if (onNormalFlash)
        {
            ItemInfoField.tween[0].ResetToBeginning();
            ItemInfoField.tween[0].PlayForward();
        }
        if (onRareFlash)
        {
            ItemInfoField.tween[1].ResetToBeginning();
            ItemInfoField.tween[1].PlayForward();
        }
    }
    protected override void ApplyDroppedItemHide()
    {
        foreach (UICompornentsPackage d in droppingItemObjectInstanced)
        {
            NGUITools.SetActiveSelf(d.gameObject, false);
        }
    }
    /// <summary>
    /// Disables the winner screen's first collider and fills the face and message from the
    /// hierarchyData entry at type. It waits a fixed time, then waits until
    /// isShowInitialIntroduction is cleared. After that it reverses the dialog tweens, plays the
    /// enter sound and waits again. The collider is not re-enabled in this method.
    /// </summary>
    protected override IEnumerator ApplyShowInitialInduction(int type)
    {
        playerWinnerUiCp.collider[0].enabled = false;
        initialiIntroductionDialog.uiCompornentSkinner[0].SetSkins((int)hierarchyData.initialIntroductionMessage[type].faceType);
        initialiIntroductionDialog.text[0].text = hierarchyData.initialIntroductionMessage[type].message;
        
        NGUITools.SetActiveSelf(initialiIntroductionDialog.gameObject, true);
        IEnumerator wait = WaitForCertainPeriodTimeAction(uiProperty.showInitialIntroductionDialogWaitSecond);
        while (wait.MoveNext())
        {
            yield return wait.Current;
        }
        
        while (battleStateData.isShowInitialIntroduction)
        {
            yield return null;
        }
        foreach (var t in initialiIntroductionDialog.tween)
        {
            t.PlayReverse();
        }
        SoundPlayer.PlayButtonEnter();
        wait = WaitForCertainPeriodTimeAction(uiProperty.afterHideInitialIntroductionDialogWaitSecond);
        while (wait.MoveNext())
        {
            yield return wait.Current;
        }
    }
    /// <summary>
    /// Hidden uses skin 0 and shown uses skin 1, on both dialogs.
    /// </summary>
    protected override void ApplySpecificTrade(bool isShow = false)
    {
        continueDialog.uiCompornentSkinner[1].SetSkins(!isShow ? 0 : 1);
        characterRevivalDialog.uiCompornentSkinner[1].SetSkins(!isShow ? 0 : 1);
    }
    /// <summary>
    /// Returns true if any touch checker on the skill select screen reports a click, and false when
    /// there are none.
    /// </summary>
    protected override bool GetIsClickedUI()
    {
        foreach (var b in skillSelectUiCp.touchChecker)
        {
            if (b.isClicked)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Switches every collider in the always-on overlay package together.
    /// </summary>
    protected override void ApplySetAlwaysUIColliders(bool isEnable)
    {
        alwaysUiCp.SetColliderActive(isEnable);
    }
    #endregion
}
