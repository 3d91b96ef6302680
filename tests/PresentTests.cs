/*
 * Tests the present box modal against the local game server, which is reset for each test. It
 * covers listing every kind of present, receiving one or all of them, the possession limit, paging
 * past 100, reloading on close, a failed list request and master data lookups. Names reads the
 * first label of each row, including inactive labels. Message waits for a modal message and also
 * for the colliders to stop being all disabled.
 */
using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;
using static GameWebAPI;

public class PresentTests : EngineTest
{
    public PresentTests()
    {
        Server.Start();
        Server.Reset();
    }

    private static string[] Names(CMD_ModalPresent box)
    {
        return Present.Rows(box).Select(r => r.GetComponentsInChildren<UILabel>(true)[0].text).ToArray();
    }

    private static CMD_ModalMessage Message()
    {
        CMD_ModalMessage message = null;
        Assert.True(Runner.RunUntil(() => (message = GUIMain.GetUIRoot().GetComponentInChildren<CMD_ModalMessage>()) != null && !GUICollider.IsAllColliderDisable(), 3000));
        return message;
    }

    [Fact]
    public void BoxListsEachKindOfPresentWithItsNameAndAmount()
    {
        CMD_ModalPresent box = Present.Open();
        Assert.Equal("プレゼントBOX", box.goTITLE.GetComponent<UILabel>().text);
        // The box rows put two spaces around ×, while the history rows and the receive-all dialog
        // use single spaces.
        Assert.Equal("未受け取り7件", box.goTITLE_SUB.GetComponent<UILabel>().text);
        Assert.Equal(new[] { "Leafkit  ×  1", "デジストーン  ×  5", "リンクポイント  ×  200", "クラスタ  ×  12,000", "経験の書  ×  3", "肉  ×  50", "水のソウル  ×  1" }, Names(box));
        GUIListPartBS monster = Present.Rows(box)[0];
        Assert.Equal("受取期限:2027-01-31", monster.transform.Find("LIMIT").GetComponent<UILabel>().text);
        Assert.Equal("Leafkit", monster.GetComponentInChildren<GUIMonsterIcon>().Data.monsterMG.monsterName);
        Assert.Equal("Common02_Btn_Red", box.goAllGetButton.GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void ReceivingOneMovesItToTheHistoryAndSaysWhatCame()
    {
        CMD_ModalPresent box = Present.Open();
        // Row 1 holds the 5 stones. Receiving them leaves six rows, and the history then lists
        // them together with an earlier stone entry.
        Present.Tap(Present.Rows(box)[1].transform.Find("BTN_GET"));
        CMD_ModalMessage message = Message();
        Assert.Equal("プレゼント受け取り", message.Title);
        Assert.Equal("デジストーン  ×  5", message.Info);
        Assert.Equal(6, Present.Rows(box).Length);
        Assert.DoesNotContain("デジストーン  ×  5", Names(box));

        // BTN_CHANGE switches between the box and the history, and the receive-all button is
        // hidden while the history is shown.
        Present.Tap(box.transform.Find("BTN_CHANGE"));
        Assert.Equal("プレゼント履歴", box.goTITLE.GetComponent<UILabel>().text);
        Assert.Equal(new[] { "デジストーン × 5", "デジストーン × 1" }, Present.Rows(box).Select(r => r.GetComponent<GUIListPresentHistryParts>().title.text));
        Assert.False(box.goAllGetButton.activeSelf);
        Present.Tap(box.transform.Find("BTN_CHANGE"));
        Assert.Equal(6, Present.Rows(box).Length);
    }

    [Fact]
    public void ReceivingAllEmptiesTheBoxAndTotalsEachKind()
    {
        // Two more presents of category "2" with amount 10 are added, so the stone total in the
        // dialog is 5 + 2 × 10 = 25.
        Server.AddPrizes(2, "2", "0", "10");
        CMD_ModalPresent box = Present.Open();
        Present.Tap(box.goAllGetButton.transform);
        CMD_ModalMessage message = Message();
        Assert.Equal(new[] { "デジモン × 1", "デジストーン × 25", "リンクポイント × 200", "クラスタ × 12,000", "アイテム × 3", "肉 × 50", "進化素材 × 1" }, message.Info.Split('\n'));
        Assert.Equal("プレゼントはありません。", box.goTITLE_ZERO.GetComponent<UILabel>().text);
        Assert.False(box.partParent.activeSelf);
        Assert.Equal("Common02_Btn_Gray", box.goAllGetButton.GetComponent<UISprite>().spriteName);
        Assert.False(box.goAllGetButton.GetComponent<GUICollider>().activeCollider);
    }

    [Fact]
    public void PresentsOverTheLimitStayAndTheDialogSaysSo()
    {
        // The added present exceeds the possession limit, so receive-all leaves it in the box.
        Server.AddPrizes(1, "1", "4", "1");
        CMD_ModalPresent box = Present.Open();
        Present.Tap(box.goAllGetButton.transform);
        CMD_ModalMessage message = Message();
        Assert.Equal("所持数オーバー", message.Title);
        Assert.Equal(new[] { "Stonehorn  ×  1" }, Names(box));

        Present.Tap(Present.Rows(box)[0].transform.Find("BTN_GET"));
        // The first message is still open, so the second tap's message is the second one found.
        message = Runner.RunUntil(() => GUIMain.GetUIRoot().GetComponentsInChildren<CMD_ModalMessage>().Length == 2, 3000)
            ? GUIMain.GetUIRoot().GetComponentsInChildren<CMD_ModalMessage>()[1] : null;
        Assert.Equal("所持数が上限に達していたためプレゼントは\n受け取れませんでした", message.Info);
    }

    [Fact]
    public void MoreThanAHundredPresentsComeInPages()
    {
        // 150 presents are added to the 7 existing ones, making 157, and only the first 100 are
        // listed at first.
        Server.AddPrizes(150, "13", "0", "1");
        CMD_ModalPresent box = Present.Open();
        Assert.Equal("未受け取り157件", box.goTITLE_SUB.GetComponent<UILabel>().text);
        Assert.Equal(100, Present.Rows(box).Length);

        GUIListPartBS first = Present.Rows(box)[0];
        first.OnTouchBegan(default(Touch), Vector2.zero);
        // Dragging the first row far upward scrolls past the end and triggers loading the next
        // page.
        first.OnTouchMoved(default(Touch), new Vector2(0, 20000));
        first.OnTouchEnded(default(Touch), new Vector2(0, 20000), false);
        Assert.True(Runner.RunUntil(() => Present.Rows(box).Length == 157, 3000));
        GUIListPresentParts[] rows = Present.Rows(box).Cast<GUIListPresentParts>().ToArray();
        Assert.Equal(Enumerable.Range(1, 157), rows.Select(r => r.CountNumber));
        Assert.True(rows[100].afterPageCallOn);
        // Row index 100 is the 101st row, and its note Gift 94 fits the seven existing presents
        // being listed ahead of the added ones (101 - 7 = 94).
        Assert.Equal("Gift 94", rows[100].transform.Find("NOTE").GetComponent<UILabel>().text);
    }

    [Fact]
    public void ClosingReloadsThePlayerAndTheBadge()
    {
        CMD_ModalPresent box = Present.Open();
        Present.Tap(Present.Rows(box)[0].transform.Find("BTN_GET"));
        Message();
        Present.Tap(box.transform.Find("BTN_CLOSE"));
        Assert.True(Runner.RunUntil(() => !box, 3000));
        // After one present is received and the box is closed, the page data, the badge label, the
        // monster list and the stone count are all reloaded.
        Assert.Equal(6, DataMng.Instance().RespDataMP_MyPage.prizeNum);
        Assert.Equal("6", GUIMain.FindObjectOfType<GUIFacePresent>().GetComponentInChildren<UILabel>().text);
        Assert.Equal(3, DataMng.Instance().RespDataUS_GetMonsterList.userMonsterList.Length);
        Assert.Equal(2, Singleton<UserDataMng>.Instance.playerInfo.stone);
    }

    [Fact]
    public void AFailedListRequestClosesTheBox()
    {
        int port = ServerSetting.Load().apiPort;
        // Port 9 makes the list request fail. The box must then close and leave the colliders
        // enabled.
        ServerSetting.Load().apiPort = 9;
        try
        {
            CMD_ModalPresent box = Present.Open();
            Assert.True(Runner.RunUntil(() => !box, 3000));
            Assert.False(GUICollider.IsAllColliderDisable());
        }
        finally
        {
            // Restored in finally so that later tests reach the server again.
            ServerSetting.Load().apiPort = port;
        }
    }

    [Fact]
    public void LookUpsGiveNamesIconsAndCounterWordsFromTheMasterData()
    {
        GameObject master = new GameObject("MasterData");
        MstDataUtilSoul soul = master.AddComponent<MstDataUtilSoul>();
        MstDataUtilAssetCategory category = master.AddComponent<MstDataUtilAssetCategory>();
        // Instance returns the component that was added.
        Assert.Same(soul, MstDataUtilBase<MstDataUtilSoul>.Instance);
        Assert.Equal("森のソウル", soul.GetSoulNameById(3));
        // An unknown id gives null, and an icon name without a match is returned unchanged.
        Assert.Null(soul.GetSoulMById("9"));
        Assert.Equal("none", soul.GetSoulIconName("none"));
        Assert.Equal("EvolveItemIcon/2", soul.GetSoulIconName("2"));
        Assert.Equal("リンクポイント", category.GetAssetCategoryTitleById(3));
        // Category 14 looks up a soul by its id, while category 4 gives its title whatever the id
        // is.
        Assert.Equal("水のソウル", category.GetTitleById_Nosy("14", "2"));
        Assert.Equal("クラスタ", category.GetTitleById_Nosy(4, 99));
        Assert.Equal("Common02_LB_Stone", category.GetIconNameOrPath_Nosy("2", "0"));
        Assert.Equal("EvolveItemIcon/1", category.GetIconNameOrPath_Nosy(14, 1));
        Assert.Equal("枚", category.GetAssetCategoryUnit("11"));
    }
}
