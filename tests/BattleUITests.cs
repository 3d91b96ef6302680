/*
 * Plays the sample battle by hand on a screen built in code, and checks what buttons, taps, swipes
 * and the back key do to the battle and to the screen. StartInSkillSelect fills each package,
 * widget and GameObject field that BattleStateMachine_UI declares with generated packages, kept in
 * screen under the field's name. It then triggers the battle and runs it to its first skill
 * selection with auto-play off. The input helpers send NGUI-style OnClick, OnPress and OnDrag
 * messages or set keys and the mouse, and then step Runner until no dialog is opening or closing,
 * so each assertion sees a settled screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BattleStateMachineInternal;
using BattleStateMachineInternal.HelpImage;
using UnityEngine;
using UnityEngine.UICompornentSkinnerInternal;
using Xunit;

public class BattleUITests : EngineTest
{
    /// <summary>
    /// Exposes the protected data and settings, and the flag that is set while a dialog opens or
    /// closes.
    /// </summary>
    public class TestBattleUI : BattleStateMachine_UI
    {
        public BattleStateData data { get { return battleStateData; } }
        public BattleStateHierarchyData settings { get { return hierarchyData; } }
        public bool isDialogMoving { get { return DialogOpenCloseWaitFlag; } }
    }

    private TestBattleUI battle;
    /// <summary>
    /// Packages by field name; array fields give three entries, so skillButton1 is the second
    /// package of the field named skillButton.
    /// </summary>
    private Dictionary<string, UICompornentsPackage> screen;

    /// <summary>
    /// The sample battle, played by hand, on the part of the battle scene that the screen's fields name: the UI root
    /// with its camera and panel, and a package for each panel, dialog, button and prefab. Each slot kind of a
    /// package holds one component, repeated, so every slot index that the screen uses is there.
    /// </summary>
    private void StartInSkillSelect(Func<string, string> settings = null)
    {
        Property.debugLog = false;
        BattleRandom.seed = 3;
        string sample = File.ReadAllText(Path.Combine(Resources.root, "Battle", "BattleSetting.json"));
        // settings gets the sample text and returns the text to use; removing "p2", for example,
        // takes p2 out of the party.
        battle = Battle.Create<TestBattleUI>((settings == null) ? sample : settings(sample));
        // With auto-play off, the battle waits in SkillSelects for the test's input.
        battle.settings.onAutoPlay = false;
        UIRoot root = Scene.Add<UIRoot>("UIRoot");
        root.transform.localPosition = new Vector3(0, 0, -100); // apart from the models, so a tap's ray meets only them
        root.gameObject.AddComponent<UIPanel>();
        Camera camera = Scene.Add<Camera>("UICamera");
        camera.gameObject.AddComponent<UICamera>();
        camera.transform.SetParent(root.transform);
        UIPanel panel = Scene.Add<UIPanel>("Panel");
        panel.gameObject.AddComponent<UIAnchorRemover>();
        panel.transform.SetParent(root.transform);
        Set(battle, "uiRoot", root);
        Set(battle, "uiCamera", camera);
        screen = new Dictionary<string, UICompornentsPackage>();
        // Because of DeclaredOnly, fields that base classes declare are left unset.
        foreach (FieldInfo f in typeof(BattleStateMachine_UI).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
            if (f.FieldType == typeof(UICompornentsPackage[]))
            {
                // Three packages for each array field, named after the field with 0 to 2 appended.
                f.SetValue(battle, Enumerable.Range(0, 3).Select(i => screen[f.Name + i] = Package(f.Name + i, panel.transform)).ToArray());
            }
            else if (f.FieldType == typeof(UIWidget) || f.FieldType == typeof(UICompornentsPackage) || f.FieldType == typeof(GameObject))
            {
                UICompornentsPackage p = screen[f.Name] = Package(f.Name, panel.transform);
                // A UIWidget field gets a UIWidget added to the package's object, a GameObject
                // field gets the object itself, and a package field gets the package.
                f.SetValue(battle, (f.FieldType == typeof(UIWidget)) ? p.gameObject.AddComponent<UIWidget>() : (f.FieldType == typeof(GameObject)) ? (object)p.gameObject : p);
            }
        }
        // The help test finds this object by the name Swipe under helpDialog.
        Scene.Add<SwipeControllerLR>("Swipe").transform.SetParent(screen["helpDialog"].transform);
        UILabel title = Scene.Add<UILabel>("Title");
        title.transform.SetParent(screen["menuDialog"].transform);
        // The menu title and the wave-and-round label are the two localized labels that the label
        // test reads.
        Localized(title.gameObject, BattleLocalizeIndex.Always__MenuDialogTitle);
        Localized(screen["ItemInfoField"].uiTextReplacer[0].gameObject, BattleLocalizeIndex.Always__WaveAndRoundNumbers);
        battle.BattleTrigger();
        Assert.True(Runner.RunUntil(() => battle.currentBattleState == BattleStateMachine.BattleState.SkillSelects, 20000));
        Runner.Step();
    }

    private static UICompornentsPackage Package(string name, Transform parent)
    {
        UICompornentsPackage p = Scene.Add<UICompornentsPackage>(name);
        p.transform.SetParent(parent);
        // Each package gets a collider, a DepthController and a UIOpenCloseDialog, kept in
        // openCloseDialog for Slot to use.
        p.gameObject.AddComponent<BoxCollider>();
        p.gameObject.AddComponent<DepthController>();
        p.openCloseDialog = p.gameObject.AddComponent<UIOpenCloseDialog>();
        // int[] fields are not slots and stay as they are.
        foreach (FieldInfo slots in typeof(UICompornentsPackage).GetFields().Where(s => s.FieldType.IsArray && s.FieldType != typeof(int[])))
        {
            Type type = slots.FieldType.GetElementType();
            Array array = Array.CreateInstance(type, 21);
            for (int i = 0; i < array.Length; i++)
            {
                // Index 0 gets its own object, and UIButton and HoldPressButton also get their own
                // at 1 and 2; every other index repeats index 0, so text[1] is the same component
                // as text[0].
                array.SetValue((i == 0 || (i < 3 && (type == typeof(UIButton) || type == typeof(HoldPressButton)))) ? Slot(p, slots.Name + i, type) : array.GetValue(0), i);
            }
            slots.SetValue(p, array);
        }
        return p;
    }

    /// <summary>A slot's object: the component, with what the screen reads beside it.</summary>
    private static object Slot(UICompornentsPackage p, string name, Type type)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(p.transform);
        // A GameObject slot is the object itself.
        object slot = go;
        if (type == typeof(UITextReplacer) || type == typeof(UIButton))
        {
            // A button gets a collider and a text replacer gets a label, which the screen reads
            // next to them.
            go.AddComponent((type == typeof(UIButton)) ? typeof(BoxCollider) : typeof(UILabel));
        }
        if (type != typeof(GameObject))
        {
            // Slot types that name a base class are given a concrete one: UISpriteSkinner,
            // TweenTransitionWidget or BoxCollider.
            slot = go.AddComponent((type == typeof(UISpriteSkinnerBase)) ? typeof(UISpriteSkinner) : (type == typeof(UITweener)) ? typeof(TweenTransitionWidget)
                : (type == typeof(Collider)) ? typeof(BoxCollider) : type);
        }
        if (slot is UITweener tween)
        {
            // Kept short so dialogs finish opening and closing within a few Runner steps.
            tween.duration = 0.1f;
            go.AddComponent<UITweenEventSystem>();
            // The package's dialog plays this tween; only index 0 of a tween array is built, so
            // each dialog has one.
            Set(p.openCloseDialog, "tweens", new[] { tween });
        }
        else if (slot is UISpriteSkinner)
        {
            go.AddComponent<UISprite>();
            Set(slot, "spriteNames", Enumerable.Range(0, 26).Select(i => "icon" + i).ToArray());
        }
        else if (slot is UICompornentSkinner)
        {
            Set(slot, "skins", Enumerable.Range(0, 38).Select(i => new UICompornentSkinnerObject()).ToArray());
        }
        else if (slot is UITextReplacer)
        {
            Set(slot, "patterns", Enumerable.Range(0, 10).Select(i => new TextReplacer.TextReplacerSlotPattern(new[] { new TextReplacer.TextReplacerSlot(0) })).ToArray());
        }
        else if (slot is UIScreenPosition)
        {
            Set(slot, "positions", new[] { Vector3.zero, new Vector3(0, 20, 0) });
        }
        return slot;
    }

    private static void Localized(GameObject label, BattleLocalizeIndex index)
    {
        // The index goes into _index of a new UIBattleLocalize on the label's object.
        Set(label.AddComponent<UIBattleLocalize>(), "_index", index);
    }

    private void Click(UIButton button)
    {
        button.gameObject.SendMessage("OnClick");
        // Fails the test if a dialog is still moving after 1000 steps.
        Assert.True(Runner.RunUntil(() => !battle.isDialogMoving, 1000));
    }

    private void BackKey()
    {
        // Escape is held for exactly one step, so it reads as a single press.
        Input.SetKey(KeyCode.Escape, true);
        Runner.Step();
        Input.SetKey(KeyCode.Escape, false);
        Assert.True(Runner.RunUntil(() => !battle.isDialogMoving, 1000));
    }

    private static void Press(HoldPressButton button, bool isDown)
    {
        button.gameObject.BroadcastMessage("OnPress", isDown, SendMessageOptions.RequireReceiver);
    }

    private void Tap(Vector3 position)
    {
        // World position to viewport, then to screen pixels; viewport (0.5, 0.5) on a 640 by 480
        // screen, for example, gives (320, 240).
        Vector3 view = battle.settings.camera3D.WorldToViewportPoint(position);
        Vector3 screenPoint = new Vector3(view.x * Screen.width, view.y * Screen.height, 0);
        // Down for one step, then up for the next.
        Input.SetMouse(screenPoint, true);
        Runner.Step();
        Input.SetMouse(screenPoint, false);
        Runner.Step();
    }

    private bool Shown(string package)
    {
        // activeSelf reads the package's own flag, not whether its parents are active.
        return screen[package].gameObject.activeSelf;
    }

    [Fact]
    public void ASkillChosenByItsButtonHitsTheEnemyTappedWithTheHitEffectOfThatHit()
    {
        StartInSkillSelect(sample => sample.Replace("\"p2\",", ""));
        CharacterStateControl player = battle.data.playerCharacters[battle.data.currentSelectCharacter];
        Press(screen["skillButton1"].holdPressButton[0], true);
        Press(screen["skillButton1"].holdPressButton[0], false);
        // Holding and releasing the second skill button picks fire_fang and marks that button with
        // its tween.
        Assert.Equal("fire_fang", player.currentSkillStatus.skillId);
        Assert.True(screen["skillButton1"].tween[0].enabled);
        Assert.False(screen["skillButton0"].tween[0].enabled);
        CharacterStateControl slime = battle.data.enemies[1];
        Assert.NotSame(slime, player.targetCharacter);
        Tap(slime.CharacterParams.transform.position);
        Tap(slime.CharacterParams.transform.position);
        Assert.Same(slime, player.targetCharacter);
        // A second press on the same button confirms the choice, and selection moves on to the
        // next character.
        Press(screen["skillButton1"].holdPressButton[0], true);
        Press(screen["skillButton1"].holdPressButton[0], false);
        Assert.True(Runner.RunUntil(() => battle.data.currentSelectCharacter == 1, 1000));
        Click(screen["skillButton0"].button[0]);
        Click(screen["skillButton0"].button[0]);
        // The hit on the slime is shown with the Damage/Weak effect, placed at the slime.
        HitEffectParams weakHit = battle.data.hitEffects["Damage/Weak"][0];
        Assert.True(Runner.RunUntil(() => weakHit.isPlaying, 5000));
        Assert.Equal(slime.CharacterParams.transform.position, weakHit.transform.position);
        Assert.True(slime.hp < slime.maxHp);
    }

    [Fact]
    public void ADestructAfterAnEffectThatKilledOneOfItsTargetsEndsTheWave()
    {
        StartInSkillSelect(sample => sample.Replace("\"p2\",", "").Replace("\"onEnableRandomValue\": true", "\"onEnableRandomValue\": false"));
        SkillStatus attack = battle.data.playerCharacters[battle.data.currentSelectCharacter].skillStatus[0];
        attack.affectEffect[0].effectNumbers = EffectNumbers.All;
        // Destruct with hitRate 1 on all targets, after a damage effect that kills enemy 1, left
        // at hp 1.
        attack.affectEffect.Add(new AffectEffectProperty { type = AffectEffect.Destruct, effectNumbers = EffectNumbers.All, hitRate = 1 });
        battle.data.enemies[1].hp = 1;
        Click(screen["skillButton0"].button[0]);
        Click(screen["skillButton0"].button[0]);
        // The wave ends and the battle moves on to wave 1, the second.
        Assert.True(Runner.RunUntil(() => battle.data.currentWaveNumber == 1, 20000));
    }

    [Fact]
    public void ALeaderWithoutALeaderSkillStartsTheBattleAndItsDescriptionOpens()
    {
        StartInSkillSelect(sample => sample.Replace("\"leaderCharacter\": 0", "\"leaderCharacter\": 1"));
        Assert.Equal(1, battle.data.currentRoundNumber);
        Assert.NotNull(screen["monsterButton1"].image[0].sprite2D);
        HoldPressButton monster = screen["monsterButton1"].holdPressButton[0];
        Press(monster, true);
        Assert.True(Runner.RunUntil(() => Shown("characterStatusDescription"), 100));
        // The description shows 1 in its third text slot.
        Assert.Equal(1, screen["characterStatusDescription"].uiTextReplacer[2].value);
        Press(monster, false);
        Assert.False(Shown("characterStatusDescription"));
    }

    [Fact]
    public void TheContinueDialogShowsTheStonesHeld()
    {
        // Seven stones and a dead party; auto-play then takes the battle to Continue.
        StartInSkillSelect(sample => sample.Replace("\"digiStoneNumber\": 0", "\"digiStoneNumber\": 7"));
        foreach (CharacterStateControl player in battle.data.playerCharacters)
        {
            player.Kill();
        }
        Click(screen["autoPlayButton"].button[0]);
        Assert.True(Runner.RunUntil(() => battle.currentBattleState == BattleStateMachine.BattleState.Continue, 5000));
        // text[1] is the same label as text[0], since Package repeats index 0 for text slots.
        Assert.Equal("7", screen["continueDialog"].text[1].text);
    }

    [Fact]
    public void HelpPagesWrapRoundBothWaysFromTheButtonsAndTheSwipe()
    {
        StartInSkillSelect();
        Click(screen["menuButton"].button[0]);
        // The third menu button opens help at the first of three pages.
        Click(screen["menuDialog"].button[2]);
        Assert.True(battle.data.isShowHelp && Shown("helpDialog"));
        Assert.Equal(3, BattleHelpImages.images.Length);
        UITexture page = screen["helpDialog"].rawImage[1];
        Assert.Same(BattleHelpImages.images[0], page.mainTexture);
        List<int> pages = new List<int>();
        Action<Action> turn = move => { move(); pages.Add(Array.IndexOf(BattleHelpImages.images, page.mainTexture)); };
        for (int i = 0; i < 3; i++)
        {
            // Next three times from page 0 gives 1, 2, then back to 0.
            turn(() => Click(screen["helpDialog"].button[1]));
        }
        // Previous from page 0 wraps round to 2.
        turn(() => Click(screen["helpDialog"].button[2]));
        GameObject swipe = screen["helpDialog"].transform.Find("Swipe").gameObject;
        turn(() =>
        {
            swipe.BroadcastMessage("OnPress", true, SendMessageOptions.RequireReceiver);
            // A drag of 80 to the left turns to the next page, from 2 to 0.
            swipe.BroadcastMessage("OnDrag", new Vector2(-80, 0), SendMessageOptions.RequireReceiver);
            swipe.BroadcastMessage("OnPress", false, SendMessageOptions.RequireReceiver);
        });
        Assert.Equal(new[] { 1, 2, 0, 2, 0 }, pages);
        BackKey();
        // Back closes help alone; the menu stays open.
        Assert.False(battle.data.isShowHelp || Shown("helpDialog"));
        Assert.True(battle.data.isShowMenuWindow);
    }

    [Fact]
    public void AutoAndDoubleSpeedButtonsSwitchTheBattlesSettings()
    {
        StartInSkillSelect();
        Click(screen["x2PlayButton"].button[0]);
        Assert.True(battle.settings.on2xSpeedPlay);
        // Double speed sets timeScale to 2, and turning it off again restores 1.
        Assert.Equal(2f, Time.timeScale);
        Click(screen["x2PlayButton"].button[0]);
        Assert.False(battle.settings.on2xSpeedPlay);
        Assert.Equal(1f, Time.timeScale);
        Click(screen["autoPlayButton"].button[0]);
        Assert.True(battle.settings.onAutoPlay);
        // With auto-play on, the battle leaves SkillSelects by itself.
        Assert.True(Runner.RunUntil(() => battle.currentBattleState != BattleStateMachine.BattleState.SkillSelects, 2000));
    }

    [Fact]
    public void BackKeyClosesTheRetireDialogBeforeTheMenuAndTheirButtonsOpenAndCloseThem()
    {
        StartInSkillSelect();
        BackKey();
        Assert.True(battle.data.isShowMenuWindow && Shown("menuDialog"));
        // Opening the menu pauses the game: timeScale 0.
        Assert.Equal(0f, Time.timeScale);
        Click(screen["menuDialog"].button[0]);
        Assert.True(battle.data.isShowRetireWindow && Shown("retireDialog"));
        // Back closes the retire dialog first and leaves the menu open; a second back closes the
        // menu and resumes at timeScale 1.
        BackKey();
        Assert.False(battle.data.isShowRetireWindow || Shown("retireDialog"));
        Assert.True(battle.data.isShowMenuWindow && Shown("menuDialog"));
        BackKey();
        Assert.False(battle.data.isShowMenuWindow || Shown("menuDialog"));
        Assert.Equal(1f, Time.timeScale);
        Click(screen["menuButton"].button[0]);
        Assert.True(battle.data.isShowMenuWindow && Shown("menuDialog"));
        Click(screen["menuDialog"].button[1]);
        Assert.False(battle.data.isShowMenuWindow || Shown("menuDialog"));
    }

    [Fact]
    public void LabelsAreFilledFromUILocalizeStringAndTheWaveAndRound()
    {
        StartInSkillSelect();
        Assert.Equal(UILocalizeString.Always__MenuDialogTitle, screen["menuDialog"].GetComponentInChildren<UIBattleLocalize>(true).GetComponent<UILabel>().text);
        // The sample starts at wave 1 of 2 and round 1, with the round shown in two digits.
        Assert.Equal("1 / 2 WAVE Round 01", screen["ItemInfoField"].uiTextReplacer[0].GetComponent<UILabel>().text);

        UILabel hidden = Scene.Add<UILabel>("Hidden");
        GameObject closed = new GameObject("Closed");
        hidden.transform.SetParent(closed.transform);
        Localized(hidden.gameObject, BattleLocalizeIndex.Always__MenuDialogTitle);
        closed.SetActive(false);
        // ApplyLocalize also fills a label under an inactive object, and leaves that object
        // inactive.
        UIBattleLocalize.ApplyLocalize();
        Assert.Equal(UILocalizeString.Always__MenuDialogTitle, hidden.text);
        Assert.False(closed.activeSelf);
    }

    [Fact]
    public void AutoPlayTakesTheBattleThroughTheScreenToItsEndAndTheScreenIsCleanedUp()
    {
        StartInSkillSelect();
        Click(screen["autoPlayButton"].button[0]);
        Assert.True(Runner.RunUntil(() => Application.loadedLevelName == BattleStateMachine.reloadBattleSceneName || Runner.coroutineCount == 0, 100000));
        Assert.Equal(BattleStateMachine.reloadBattleSceneName, Application.loadedLevelName);
        // At the end every package compares equal to null, as a destroyed Unity object does, and
        // the help images are cleared.
        Assert.True(screen.Values.All(p => p == null));
        Assert.Null(BattleHelpImages.images);
    }
}
