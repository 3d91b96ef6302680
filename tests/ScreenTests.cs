/*
 * Exercises the game's touch-driven UI through xUnit facts. Each test opens or builds a screen and
 * simulates a touch with Scene.Touch from a start point to an end point, optionally over a number
 * of steps. It then advances frames with Runner and asserts on active flags, positions, sprite
 * colours and callback counts. ScreenWithNext is the only helper type: it counts calls to
 * JobButtonTouched so the button and collider tests can check whether a touch reached the screen.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameWebAPI;

public class ScreenTests : EngineTest
{
    [Fact]
    public void MenuListsItsRowsAndATapAsksForTheRowsDialogOrScreen()
    {
        GUIMain root = Screens.OpenMenu();
        GUIListPartsMenu[] rows = Screens.Rows();
        // Only the first five row names are pinned here; the total of 16 rows is checked on its
        // own.
        Assert.Equal(new[] { "Ａ", "Ｂ", "Ｃ", "Ｄ", "TEST" }, rows.Take(5).Select(r => r.MData.name));
        Assert.Equal(16, rows.Length);
        Assert.Equal("Ｂ", rows[1].GetComponentInChildren<GameStringsFont>().text);

        // A touch that starts and ends at the same point acts as a tap; on row Ｂ it opens a dialog
        // named CMDTestDLG under the root instead of changing screen.
        Scene.Touch(rows[1].transform.position, rows[1].transform.position);
        Assert.Equal("CMDTestDLG", root.GetComponentInChildren<CMD>().name);

        // Row TEST is tapped with its end shifted 20 units sideways, so a small horizontal slip
        // still counts as a tap; the screen change is checked only after the input barrier drops.
        Scene.Touch(rows[4].transform.position, rows[4].transform.position + new Vector3(20, 0, 0));
        Runner.RunUntil(() => !GUIMain.IsBarrierON());
        Assert.Equal("UIGame", GUIManager.CurrentScreenName);
        Assert.False(root.transform.Find("UIMenu").gameObject.activeSelf);
    }

    [Fact]
    public void ADragScrollsTheListAndSelectsNothing()
    {
        GUIMain root = Screens.OpenMenu();
        GUIListPartsMenu first = Screens.Rows()[0];
        float top = first.transform.position.y;
        // Before scrolling, the last of the 16 rows is inactive, so rows outside the view are
        // deactivated.
        Assert.False(Screens.Rows().Last().gameObject.activeSelf);

        // The 500-unit upward drag is spread over 6 steps, and RunUntil with a condition that
        // never holds just advances the fixed count of 60 so the list finishes moving.
        Scene.Touch(first.transform.position, first.transform.position + new Vector3(0, 500, 0), 6);
        Runner.RunUntil(() => false, 60);

        // The first row travels past the drag distance and goes inactive while the last row
        // becomes active, and no dialog opens, so a drag selects nothing.
        Assert.True(first.transform.position.y > top + 500);
        Assert.False(first.gameObject.activeSelf);
        Assert.True(Screens.Rows().Last().gameObject.activeSelf);
        Assert.Null(root.GetComponentInChildren<CMD>());
    }

    [Fact]
    public void PopButtonShowsWhileTheListScrollsAndItsTapGoesBackToTheTop()
    {
        GUIMain root = Screens.OpenMenu();
        GUIListPartsMenu first = Screens.Rows()[0];
        float top = first.transform.position.y;
        GUIScrollPopUpBtn up = root.GetComponentInChildren<GUIScrollPopUpBtn>();
        GUIScrollPopDwBtn down = root.GetComponentInChildren<GUIScrollPopDwBtn>();
        // Alpha 0 on the up button's sprite means it is hidden while the list rests at the top.
        Assert.Equal(0f, up.GetComponent<UISprite>().color.a);

        // A 200-unit drag over 4 steps plus 12 frames leaves the list mid-scroll, where the up
        // button shows at alpha 1 and the down button stays hidden.
        Scene.Touch(first.transform.position, first.transform.position + new Vector3(0, 200, 0), 4);
        Runner.RunUntil(() => false, 12);
        Assert.Equal(1f, up.GetComponent<UISprite>().color.a);
        Assert.Equal(0f, down.GetComponent<UISprite>().color.a);

        // Tapping the up button returns the first row to its starting height, compared to 3
        // decimal places.
        Scene.Touch(up.transform.position, up.transform.position);
        Assert.Equal(top, first.transform.position.y, 3);
    }

    /// <summary>
    /// Hides the base JobButtonTouched with new; the tests expect button taps to raise touched on
    /// this type.
    /// </summary>
    public class ScreenWithNext : GUIScreenBase
    {
        public int touched;

        public new void JobButtonTouched()
        {
            touched++;
        }
    }

    [Fact]
    public void NextButtonGetsItsTextSpriteAndColliderAndCallsBack()
    {
        GUIMain root = Scene.UIRoot();
        ScreenWithNext screen = new GameObject("UINext").AddComponent<ScreenWithNext>();
        screen.transform.SetParent(root.transform);
        // ShowGUI creates the GUIUtilButton child by itself; the asserts pin its label text and
        // offset, sprite name and collider size.
        screen.ShowGUI();
        GUIUtilButton button = screen.GetComponentInChildren<GUIUtilButton>();
        Transform text = button.transform.Find("BUTTON_TEXT");
        Assert.Equal("Next", text.GetComponent<TextMesh>().text);
        Assert.Equal(new Vector3(-20, -8, -1), text.localPosition);
        Assert.Equal("Button1", button.GetComponent<UISprite>().spriteName);
        Assert.Equal(new Vector3(200, 64, 1), button.GetComponent<BoxCollider>().size);

        // Touch points sit 95 units right of centre, near the edge of a collider 200 wide.
        Vector3 edge = button.transform.position + new Vector3(95, 0, 0);
        Scene.Touch(edge, edge);
        Assert.Equal(1, screen.touched);
        // A touch that starts 10 units further out, ends 10 units further out, or slides 40 units
        // while staying on the button leaves the count at 1, so a tap needs both ends close
        // together on the button.
        Scene.Touch(edge + new Vector3(10, 0, 0), edge);
        Scene.Touch(edge, edge + new Vector3(10, 0, 0));
        Scene.Touch(edge, edge + new Vector3(-40, 0, 0));
        Assert.Equal(1, screen.touched);
    }

    [Fact]
    public void TouchesGoToTheNearestColliderAndNotWhileInputIsLocked()
    {
        GUIMain root = Scene.UIRoot();
        ScreenWithNext screen = new GameObject("UINext").AddComponent<ScreenWithNext>();
        screen.ShowGUI();
        GUIUtilButton button = screen.GetComponentInChildren<GUIUtilButton>();
        // The copy sits one unit lower on z and has no callback class, so it takes the touch and
        // the screen's counter stays 0.
        GUIUtilButton cover = Object.Instantiate(button);
        cover.transform.localPosition = button.transform.position + new Vector3(0, 0, -1);
        cover.CallBackClass = null;
        Scene.Touch(button.transform.position, button.transform.position);
        Assert.Equal(0, screen.touched);

        Object.Destroy(cover.gameObject);
        // The global collider disable and the GUIMain barrier each block a tap; the same tap
        // counts only after both are released.
        GUICollider.SetAllColliderDisable(true);
        Scene.Touch(button.transform.position, button.transform.position);
        GUICollider.SetAllColliderDisable(false);
        GUIMain.BarrierON();
        Scene.Touch(button.transform.position, button.transform.position);
        GUIMain.BarrierOFF();
        Assert.Equal(0, screen.touched);
        Scene.Touch(button.transform.position, button.transform.position);
        Assert.Equal(1, screen.touched);
    }

    [Fact]
    public void DialogClosesAfterItsAnimationWithTheCallback()
    {
        GUIMain root = Scene.UIRoot();
        int closed = -1;
        CMD dialog = GUIMain.ShowCommonDialog(i => closed = i, "CMDTestDLG");
        // One frame after ClosePanel(true) the callback has not fired; within 10 frames it
        // receives 0 and the dialog is destroyed, so Unity's bool conversion is false.
        dialog.ClosePanel(true);
        Runner.Step();
        Assert.Equal(-1, closed);
        Runner.RunUntil(() => closed == 0, 10);
        Assert.False(dialog);
    }

    [Fact]
    public void DotsRowColoursOneDot()
    {
        Clicles dots = new GameObject("Dots").AddComponent<Clicles>();
        GameObject template = new GameObject("Dot");
        template.AddComponent<GUIListPartBS>();
        template.AddComponent<UISprite>().width = 20;
        dots.selectParts = template;
        // AllBuild(3) lays out three dots from selectParts left to right; ColorChange(2) clears
        // the blue of the second dot only, so its index counts from 1.
        dots.AllBuild(3);
        UISprite[] sprites = dots.GetComponentsInChildren<UISprite>();
        Assert.Equal(3, sprites.Length);
        dots.ColorChange(2);
        Assert.Equal(new[] { 1f, 0f, 1f }, sprites.Select(s => s.color.b));
        Assert.True(sprites[0].transform.localPosition.x < sprites[1].transform.localPosition.x);
        // AllBuild(1) leaves no sprites, so a single dot is not shown at all.
        dots.AllBuild(1);
        Assert.Empty(dots.GetComponentsInChildren<UISprite>());
    }

    [Fact]
    public void BossPanelShowsTheIconAndTheTolerances()
    {
        PartyBossRegistance boss = new GameObject("Boss").AddComponent<PartyBossRegistance>();
        GUIMonsterIcon icon = new GameObject("Icon").AddComponent<GUIMonsterIcon>();
        new GameObject("Texture").AddComponent<UITexture>().transform.SetParent(icon.transform);
        // Fourteen tolerance objects, each with a UISprite; Set fills the panel's guiMonsterIcon
        // and toleranceGOs fields by name.
        List<GameObject> tolerances = Enumerable.Range(0, 14).Select(i => new GameObject("T" + i, typeof(UISprite))).ToList();
        Set(boss, "guiMonsterIcon", icon);
        Set(boss, "toleranceGOs", tolerances);
        int touched = 0;
        icon.SetTouchAct_S(m => touched++);

        // With fire 2, stun 3 and water 0, only indexes 1 and 7 end up active, and index 1 uses
        // the weak-resist sprite; the began/ended pair does not fire the icon's touch callback.
        boss.SetIcon(new MonsterDataMng.MonsterData { monsterMG = new RespDataMA_GetMonsterM.MonsterM { monsterId = "7" } });
        boss.SetTolerances(new RespDataMA_GetMonsterResistanceM.MonsterResistanceM { fire = "2", stun = "3", water = "0" });
        icon.OnTouchBegan(default(Touch), Vector2.zero);
        icon.OnTouchEnded(default(Touch), Vector2.zero, true);

        Assert.Equal("7", icon.Data.monsterMG.monsterId);
        Assert.Equal(0, touched);
        Assert.Equal(new[] { 1, 7 }, tolerances.Select((t, i) => t.activeSelf ? i : -1).Where(i => i >= 0));
        Assert.Equal("Common02_Resist_Weak", tolerances[1].GetComponent<UISprite>().spriteName);
        // Both ways of reaching LaboratoryAccessor return the same instance.
        Assert.Same(ClassSingleton<LaboratoryAccessor>.Instance, LaboratoryAccessor.Instance);
    }
}
