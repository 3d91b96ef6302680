/*
 * Tests the multiplayer room, chat group and chat API wrapper against the local game server, which
 * is started and reset for each test. They also cover the alert for failed calls, batched
 * requests, task chains and the error that returns to the first scene. Wait turns a callback call
 * into a blocking one by running frames until an answer arrives, and Run does the same for a
 * coroutine by chaining a completion action after it. Alert polls the UI root for an alert dialog.
 * Tap touches one of its buttons and runs until the dialog is destroyed. Server.calls records the
 * requests so tests can count them.
 */
using System;
using System.Collections;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;
using static GameWebAPI;

public class MultiTests : EngineTest
{
    private readonly MultiAPIUtil util;

    public MultiTests()
    {
        Server.Start();
        Server.Reset();
        Scene.UIRoot();
        util = Scene.Add<MultiAPIUtil>("MultiAPIUtil");
    }

    /// <summary>
    /// T is a class so that null can mean no answer has arrived yet. The call must answer within
    /// the runner's limit of 3000.
    /// </summary>
    private static T Wait<T>(Action<Action<T>> call) where T : class
    {
        T answer = null;
        call(a => answer = a);
        Assert.True(Runner.RunUntil(() => answer != null, 3000));
        return answer;
    }

    private static void Run(IEnumerator routine)
    {
        bool done = false;
        // The coroutine is hosted on the MultiAPIUtil that the constructor added, so Run needs
        // that component in the scene.
        MultiAPIUtil.Instance().StartCoroutine(Then(routine, () => done = true));
        Assert.True(Runner.RunUntil(() => done, 3000));
    }

    private static IEnumerator Then(IEnumerator routine, Action then)
    {
        yield return routine;
        then();
    }

    private static CMD_Alert Alert()
    {
        CMD_Alert alert = null;
        Runner.RunUntil(() => (alert = GUIMain.GetUIRoot().GetComponentInChildren<CMD_Alert>()) != null, 3000);
        return alert;
    }

    private static void Tap(CMD_Alert alert, string button)
    {
        Vector3 at = alert.transform.Find(button).position;
        Scene.Touch(at, at);
        // Destroyed engine objects compare as false, so this waits up to 60 frames for the dialog
        // to close.
        Runner.RunUntil(() => !alert, 60);
    }

    [Fact]
    public void CreatedRoomIsListedAndJoiningAnswersWithTheRoom()
    {
        RespData_MultiRoomCreate created = Wait<RespData_MultiRoomCreate>(a => util.CreateMultiRoom(1003, 1, 2, "hello", 1, a));
        RespData_MultiRoomList list = Wait<RespData_MultiRoomList>(a => util.GetMultiRoomList(2, false, a));
        // The listing for announce type 2 holds the new room with its introduction and no room of
        // any other type.
        Assert.Contains(list.multiRoomList, r => r.roomId == created.multiRoomInfo.roomId && r.introduction == "hello");
        Assert.DoesNotContain(list.multiRoomList, r => r.announceType != 2);

        // Room 11 comes from the reset server data. Joining it returns the room with user 1 among
        // its members, and the friends-only listing then shows only that room.
        RespData_MultiRoomJoin joined = Wait<RespData_MultiRoomJoin>(a => util.JoinMultiRoom(11, "2580", a));
        Assert.Equal(11, joined.multiRoomInfo.roomId);
        Assert.Contains(joined.multiRoomInfo.member, m => m.userId == 1);
        RespData_MultiRoomList friends = Wait<RespData_MultiRoomList>(a => util.GetMultiRoomList(0, true, a));
        Assert.Equal(new[] { 11 }, friends.multiRoomList.Select(r => r.roomId));
    }

    [Fact]
    public void CreatedGroupIsListedAndTheJoinLimitCountsGroupsAndRequests()
    {
        // The reset data gives two joined groups and one invitation, which is below the join
        // limit.
        Run(util.getUserAllGroupList());
        Assert.False(util.currentInfo.isMaxJoin);
        Assert.Equal(2, util.currentInfo.joinGroupData.groupList.Length);
        Assert.Single(util.currentInfo.inviteGroupData.groupList);

        Wait<RespData_CreateChatGroupLogic>(a => util.CreateChatGroup(1, "Team", "hi", 1, a));
        RespData_CreateChatGroupLogic last = Wait<RespData_CreateChatGroupLogic>(a => util.CreateChatGroup(2, "Club", "yo", 2, a));
        RespData_UserChatGroupList mine = Wait<RespData_UserChatGroupList>(a => util.GetUserChatGroupList(a));
        Assert.Contains(mine.groupList, g => g.chatGroupId == last.chatGroup.chatGroupId && g.groupName == "Club");

        // joinGroupData is cleared before reloading. With the two groups created above, the reload
        // reports the join limit reached, so the limit counts joined groups together with
        // requests.
        util.currentInfo.joinGroupData = null;
        Run(util.getUserAllGroupList());
        Assert.True(util.currentInfo.isMaxJoin);
    }

    [Fact]
    public void ChatMessagesReachTheServer()
    {
        Run(util.SendSystemMessege(21, "1", "Player"));
        int sent = -1;
        Run(util.SendChatMessage(21, "hello all", 1, r => sent = r));
        // This send returns no coroutine, so the ten empty frames below give it time to reach the
        // server.
        util.SendSystemMessegeAlreadyConnected(21, "{0} left", "Ken");
        Runner.RunUntil(() => false, 10);
        Assert.Equal(0, sent);

        RespData_ChatNewMessageHistoryLogic history = null;
        // History is fetched again until all four messages are stored, for at most 50 frames. The
        // first message already exists on the server, from user 2.
        Runner.RunUntil(() =>
        {
            if (history == null || history.messageList.Length < 4)
            {
                history = Wait<RespData_ChatNewMessageHistoryLogic>(a => util.ChatNewMessageHistory(21, 10, 0, a));
            }
            return history.messageList.Length == 4;
        }, 50);
        Assert.Equal(new[] { "Good morning!", "※Playerさんがグループに加入しました", "hello all", "Ken left" }, history.messageList.Select(m => m.message));
        Assert.Equal(new[] { 2, 1, 1, 1 }, history.messageList.Select(m => m.userId));
    }

    [Fact]
    public void RefusedCallOpensTheAlertAndItsRetrySendsAgain()
    {
        // Barrier and loading are switched on first so the test can show that the refused call's
        // alert turns both off.
        GUIMain.BarrierON();
        Loading.Display();
        RespData_WorldMultiStartInfo answer = null;
        util.GetWorldMultiStartInfo(101, a => answer = a);
        CMD_Alert alert = Alert();
        Assert.Equal("E-MR01", alert.Title);
        Assert.True(alert.transform.Find("BTN_RETRY").gameObject.activeSelf);
        Assert.False(GUIMain.IsBarrierON());
        Assert.False(Loading.IsShow());

        // A room is created before the retry, so the resent start-info request finds it and
        // answers with its introduction.
        Wait<RespData_MultiRoomCreate>(a => util.CreateMultiRoom(1003, 1, 1, "late", 1, a));
        Tap(alert, "BTN_RETRY");
        Assert.True(Runner.RunUntil(() => answer != null, 3000));
        Assert.Equal("late", answer.multiRoomInfo.introduction);
    }

    [Fact]
    public void AlertOffersNoRetryWhenTheCallOrTheSettingForbidsIt()
    {
        bool answered = false;
        util.JoinMultiRoom(99, "0000", a => answered = true);
        CMD_Alert alert = Alert();
        // The join call offers no retry by itself. For the leave call, alertOnlyCloseButton takes
        // the retry away.
        Assert.False(alert.transform.Find("BTN_RETRY").gameObject.activeSelf);
        Tap(alert, "BTN_CLOSE");

        APIUtil.Instance().alertOnlyCloseButton = true;
        util.LeaveMultiRoom(99, a => answered = true);
        alert = Alert();
        Assert.False(alert.transform.Find("BTN_RETRY").gameObject.activeSelf);
        Tap(alert, "BTN_CLOSE");
        Runner.RunUntil(() => false, 10);
        // Closing never runs the answer callbacks or resends, so the server sees exactly the two
        // calls.
        Assert.False(answered);
        Assert.Equal(2, Server.calls.Count);
    }

    [Fact]
    public void RequestListSendsCallsAsOneRequestAndHandsEachItsReply()
    {
        APIRequestList list = new APIRequestList();
        string rooms = null, groups = null;
        list.AddRequest(new MultiRoomList { queryData = new ReqData_MultiRoomList() }, r => rooms = r);
        list.AddRequest(new UserChatGroupList { queryData = new ReqData_UserChatGroupList() }, r => groups = r);
        // Throwing inside the error callback turns any failure into a test failure.
        Run(APIUtil.Instance().API_RequestList(list, false, e => throw e));

        // Both calls reach the server as one request. Each callback gets its own raw reply, and
        // request ids rise in the order the requests were added.
        Assert.Equal(new[] { "MultiRoomList", "UserChatGroupList" }, Server.calls.Single());
        Assert.Contains("multiRoomList", rooms);
        Assert.Contains("Morning club", groups);
        Assert.True(list.GetList()[1].request.param.uniqueRequestId > list.GetList()[0].request.param.uniqueRequestId);
    }

    [Fact]
    public void ContinueAnswersTrueWhileStonesLast()
    {
        bool[] results = new bool[3];
        for (int i = 0; i < 3; i++)
        {
            bool? result = null;
            util.DungeonContinue(11, 1, 2, new[] { "501" }, r => result = r);
            Runner.RunUntil(() => result != null, 3000);
            results[i] = result.Value;
        }
        // The first two continues answer true and the third false.
        Assert.Equal(new[] { true, true, false }, results);
    }

    [Fact]
    public void TaskChainStopsAtTheFirstFailure()
    {
        bool succeeded = false;
        Exception failed = null;
        // The first step stores the joined groups, the second leaves room 99 and is refused with
        // E-MR01, and closing its alert ends the chain through the error callback. The third step
        // never runs, so requestGroupData stays null.
        APIRequestTask task = APIRequestHelper.NewTask(false)
            .Add(util.RequestUserChatGroupList(), false)
            .Add(APIRequestHelper.New(() => APIUtil.Instance().API_Request(new MultiRoomLeave { queryData = new ReqData_MultiRoomLeave { roomId = 99 } }, null, null)), false)
            .Add(util.RequestUserChatRequestList(), false);
        MultiAPIUtil.Instance().StartCoroutine(task.Start(() => succeeded = true, e => failed = e));
        Tap(Alert(), "BTN_CLOSE");
        Runner.RunUntil(() => failed != null, 100);
        Assert.Equal("E-MR01", ((WebAPIException)failed).errorCode);
        Assert.False(succeeded);
        Assert.NotNull(util.currentInfo.joinGroupData);
        Assert.Null(util.currentInfo.requestGroupData);
    }

    [Fact]
    public void BackToTopErrorRestartsFromTheFirstScene()
    {
        Application.LoadLevel("Battle");
        APIAlert alert = new APIAlert();
        // E-SV02 with status 503 counts as a back-to-top error, while E-MR01 with 400 does not.
        // Closing its alert reloads level 0.
        WebAPIException error = new WebAPIException("maintenance", 503, "E-SV02");
        Assert.True(error.IsBackTopScreenError());
        alert.NetworkAPIException(error);
        Tap(Alert(), "BTN_CLOSE");
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(new WebAPIException("refused", 400, "E-MR01").IsBackTopScreenError());
    }
}
