/*
 * Wraps the game's web API calls for multiplayer rooms, chat groups and dungeon continues, plus
 * chat messages sent over TCP, behind a singleton MonoBehaviour. Most public methods build a
 * request object, copy their arguments into its queryData, and pass it to APIRequest_Single. That
 * method runs the request as a coroutine task on this component and calls the caller's callback
 * only on success. On an error the task's OnError hands off to APIRequest_ExceptionAlert, which
 * shows a network dialog that can mark the task for retry, or a back-to-top dialog that never
 * finishes. getUserAllGroupList and the three Request* task builders share state through
 * currentInfo: they fill the joined, invited and requested group lists, then compute isMaxJoin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

    public class MultiAPIUtil : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake and cleared in OnDestroy. With several instances, the last one to wake is
        /// the one stored, and destroying any of them sets this back to null.
        /// </summary>
        private static MultiAPIUtil instance;

        /// <summary>
        /// Shared cache read and written by getUserAllGroupList and the Request* task builders. A
        /// group list is fetched only while its field here is null, so a filled list is reused
        /// until something sets it back to null.
        /// </summary>
        public MultiAPIUtil.CurrentInfo currentInfo = new MultiAPIUtil.CurrentInfo();
        public MultiAPIUtil.UserInfo userInfo = new MultiAPIUtil.UserInfo();

        /// <summary>
        /// Returns null before any instance has run Awake and after OnDestroy. Methods in this
        /// class call Instance() instead of using this, so they reach whichever component is
        /// currently registered.
        /// </summary>
        public static MultiAPIUtil Instance()
        {
            return MultiAPIUtil.instance;
        }

        private void Awake()
        {
            MultiAPIUtil.instance = this;
        }

        private void OnDestroy()
        {
            MultiAPIUtil.instance = null;
        }

        //　集会所の一覧を取得
        public void GetMultiRoomList(int announceType, bool isFriend, Action<GameWebAPI.RespData_MultiRoomList> action)
        {
            var Request = new GameWebAPI.MultiRoomList();
            Request.queryData = new GameWebAPI.ReqData_MultiRoomList();
            Request.queryData.announceType = announceType;
            // The query carries the flag as an integer: true is sent as 1 and false as 0.
            Request.queryData.isFriend = isFriend ? 1 : 0;

            // No retry argument is given, so APIRequest_Single uses false and the failure dialog
            // offers no retry button.
            this.APIRequest_Single<GameWebAPI.ReqData_MultiRoomList, GameWebAPI.RespData_MultiRoomList>(Request, action);
        }

        //　集会所を作成する
        public void CreateMultiRoom(int worldDungeonId, int moodType, int announceType, string introduction, int deckNum, System.Action<GameWebAPI.RespData_MultiRoomCreate> action)
        {
            var Request = new GameWebAPI.MultiRoomCreate();
            Request.queryData = new GameWebAPI.ReqData_MultiRoomCreate();
            Request.queryData.worldDungeonId = worldDungeonId;
            Request.queryData.moodType = moodType;
            Request.queryData.announceType = announceType;
            Request.queryData.introduction = introduction;
            Request.queryData.deckNum = deckNum;
			
            // Also called without retry, so a failed room creation shows only a close-style
            // dialog.
            this.APIRequest_Single<GameWebAPI.ReqData_MultiRoomCreate, GameWebAPI.RespData_MultiRoomCreate>(Request, action);
        }

        //　集会所に参加する
        public void JoinMultiRoom(int roomId, string password, System.Action<GameWebAPI.RespData_MultiRoomJoin> action)
        {
            var Request = new GameWebAPI.MultiRoomJoin();
            Request.queryData = new GameWebAPI.ReqData_MultiRoomJoin();
            Request.queryData.roomId = roomId;
            Request.queryData.password = password;

            this.APIRequest_Single<GameWebAPI.ReqData_MultiRoomJoin, GameWebAPI.RespData_MultiRoomJoin>(Request, action);
        }

        //　集会所から退室する
        public void LeaveMultiRoom(int roomId, System.Action<GameWebAPI.RespData_MultiRoomLeave> action)
        {
            var Request = new GameWebAPI.MultiRoomLeave();
            Request.queryData = new GameWebAPI.ReqData_MultiRoomLeave();
            Request.queryData.roomId = roomId;

            // Passes retry true, so the failure dialog offers a retry button unless APIUtil's
            // alertOnlyCloseButton is set.
            this.APIRequest_Single<GameWebAPI.ReqData_MultiRoomLeave, GameWebAPI.RespData_MultiRoomLeave>(Request, action, true);
        }

        //　集会所を解散する
        public void BreakupMultiRoom(System.Action<GameWebAPI.RespData_MultiRoomBreakup> action)
        {
            var Request = new GameWebAPI.MultiRoomBreakup();
            // No query fields are filled; the caller does not pass a room id.
            Request.queryData = new GameWebAPI.ReqData_MultiRoomBreakup();

            this.APIRequest_Single<GameWebAPI.ReqData_MultiRoomBreakup, GameWebAPI.RespData_MultiRoomBreakup>(Request, action, true);
        }

        //　集会所へのリクエストを登録する
        public void MultiRoomRequestRegist(int roomId, List<int> userList, System.Action<GameWebAPI.RespData_MultiRoomRequestRegist> action)
        {
            var Request = new GameWebAPI.MultiRoomRequestRegist();
            Request.queryData = new GameWebAPI.ReqData_MultiRoomRequestRegist();
            Request.queryData.roomId = roomId;
            Request.queryData.userList = userList;

            // Called with retry true, like the leave and breakup requests.
            this.APIRequest_Single<GameWebAPI.ReqData_MultiRoomRequestRegist, GameWebAPI.RespData_MultiRoomRequestRegist>(Request, action, true);
        }

        //　集会所を更新する
        public void MultiRoomUpdate(int roomId, int user_monster_id, System.Action<GameWebAPI.RespData_MultiRoomUpdate> action)
        {
            var Request = new GameWebAPI.MultiRoomUpdate();
            Request.queryData = new GameWebAPI.ReqData_MultiRoomUpdate();
            Request.queryData.roomId = roomId;
            Request.queryData.user_monster_id = user_monster_id;
            
            // Uses the default retry of false.
            this.APIRequest_Single<GameWebAPI.ReqData_MultiRoomUpdate, GameWebAPI.RespData_MultiRoomUpdate>(Request, action);
        }

        //　マルチ救援募集情報を取得(WorldStart画面専用)
        public void GetWorldMultiStartInfo(int startId, Action<GameWebAPI.RespData_WorldMultiStartInfo> action)
        {
            var Request = new GameWebAPI.WorldMultiStartInfo();
            Request.queryData = new GameWebAPI.ReqData_WorldMultiStartInfo();
            Request.queryData.startId = startId;

            // Called with retry true, so a failure can be retried from the dialog.
            this.APIRequest_Single<GameWebAPI.ReqData_WorldMultiStartInfo, GameWebAPI.RespData_WorldMultiStartInfo>(Request, action, true);
        }

        /// <summary>
        /// Unlike the other wrappers, this builds its own task without the
        /// APIRequest_ExceptionAlert handler and returns the Coroutine so callers can yield on it.
        /// Result gets true only when the call succeeds and response.result equals 1. For example,
        /// a successful response with result 0 gives Result(false). A failed request never calls
        /// Result.
        /// </summary>
        public Coroutine DungeonContinue(int QuestStartID, int FloorNum, int RoundNum, string[] ContinueMonsterIDs, System.Action<bool> Result)
        {
            return this.StartCoroutine(APIRequestHelper.New(() =>
            {
                var Request = new GameWebAPI.WorldMultiDungeonContinueLogic();
                // Retry is set both on the request and on the task through the second argument to
                // APIRequestHelper.New.
                Request.retry = true;
                Request.queryData = new GameWebAPI.ReqData_WorldMultiDungeonContinueLogic();
                Request.queryData.startId = QuestStartID;
                Request.queryData.floorNum = FloorNum;
                Request.queryData.roundNum = RoundNum;
                Request.queryData.userMonsterId = ContinueMonsterIDs;
                // APIUtil.Instance() is read when the task runs this lambda, not when
                // DungeonContinue is called.
                return APIUtil.Instance().API_Request<GameWebAPI.ReqData_WorldMultiDungeonContinueLogic, GameWebAPI.RespData_WorldMultiDungeonContinueLogic>
                (Request, (bool isSuccess, GameWebAPI.RespData_WorldMultiDungeonContinueLogic response) =>
                {
                    // A null Result makes this fire-and-forget. On failure the callback is skipped
                    // entirely, so a caller that waits only on Result gets no answer.
                    if (Result != null && isSuccess)
                    {
                        Result(1 == response.result);
                    }
                }, null);
            }, true).Start(null, null));
        }

        //
        //チャット関連
        //
        // チャットメッセージを送信する
        public System.Collections.IEnumerator SendChatMessage(int chatGroupId, string message, int type, System.Action<int> action = null)
        {
            // Holds the outgoing payload keyed by a fixed string code, which TCPUtil sends as a
            // single request.
            Dictionary<string, object> data = new Dictionary<string, object>();

            //送信データの作成
            SocketMessage sendData = new SocketMessage();
            sendData.cgi = chatGroupId;
            sendData.msg = message;
            sendData.tp = type;

            // The SocketMessage goes in under a fixed key and is sent with the tag activityList.
            data.Add("810002", sendData);
            // The send is not checked here; this coroutine continues whatever its outcome.
            Singleton<TCPUtil>.Instance.SendTCPRequest(data, "activityList");
            yield return null;
            // One frame after the send, action always receives 0, whatever the send's result. It
            // signals only that the send was issued.
            if (action != null)
            {
                action(0);
            }
        }
        /// <summary>
        /// Polls once per frame until TCPUtil reports the server prepared, with no timeout. It then
        /// connects with uid, and only if the connect returns true it posts a type 3 notice to
        /// group cgi saying that uname joined the group.
        /// </summary>
        public System.Collections.IEnumerator SendSystemMessege(int cgi, string uid, string uname)
        {
            //前提条件待ち
            while (true)
            {
                if (Singleton<TCPUtil>.Instance.CheckPrepareTCPServer())
                {
                    break;
                }
                yield return null;
            }

            //マルチ・チャットチャンネル接続
            if (Singleton<TCPUtil>.Instance.ConnectTCPServer(uid))
            {
                // The message is sent in its own coroutine; this coroutine ends without waiting
                // for it.
                StartCoroutine(Instance().SendChatMessage(cgi, string.Format("※{0}さんがグループに加入しました", uname), 3));
            }
        }
        /// <summary>
        /// Used when the TCP connection already exists, so it skips the prepare and connect steps.
        /// mes is a format string whose {0} becomes uname; string.Format throws FormatException if
        /// mes refers to {1} or higher.
        /// </summary>
        public void SendSystemMessegeAlreadyConnected(int cgi, string mes, string uname, System.Action<int> action = null)
        {
            StartCoroutine(Instance().SendChatMessage(cgi, string.Format(mes, uname), 3, action));
        }

        //　参加しているチャットグループの一覧を取得する
        public void GetUserChatGroupList(Action<GameWebAPI.RespData_UserChatGroupList> action = null)
        {
            var Request = new GameWebAPI.UserChatGroupList();
            // Request.retry is true, but APIRequest_Single is called without its retry argument,
            // so the task and the failure dialog use false.
            Request.retry = true;
            Request.queryData = new GameWebAPI.ReqData_UserChatGroupList();

            this.APIRequest_Single<GameWebAPI.ReqData_UserChatGroupList, GameWebAPI.RespData_UserChatGroupList>(Request, action);
        }

        //　チャットグループのリクルート情報を表示する
        public void GetChatRecruitGroupList(List<int> categoryId, List<int> approvalType, int sortType = 1, int page = 1, Action<GameWebAPI.RespData_ChatRecruitGroupListLogic> action = null)
        {
            var Request = new GameWebAPI.ChatRecruitGroupListLogic();
            Request.retry = true;
            Request.queryData = new GameWebAPI.ReqData_ChatRecruitGroupListLogic();
            Request.queryData.categoryId = categoryId;
            Request.queryData.approvalType = approvalType;
            Request.queryData.sortType = sortType;
            // sortType and page default to 1 and are passed through unchanged.
            Request.queryData.page = page;

            this.APIRequest_Single<GameWebAPI.ReqData_ChatRecruitGroupListLogic, GameWebAPI.RespData_ChatRecruitGroupListLogic>(Request, action);
        }

        //　チャットグループを作成する
        public void CreateChatGroup(int categoryId, string groupName, string comment, int approvalType, Action<GameWebAPI.RespData_CreateChatGroupLogic> action = null)
        {
            var Request = new GameWebAPI.CreateChatGroupLogic();
            // Chat group write operations set Request.retry to false and also use
            // APIRequest_Single's default retry of false.
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_CreateChatGroupLogic();
            Request.queryData.categoryId = categoryId;
            Request.queryData.groupName = groupName;
            Request.queryData.comment = comment;
            Request.queryData.approvalType = approvalType;

            this.APIRequest_Single<GameWebAPI.ReqData_CreateChatGroupLogic, GameWebAPI.RespData_CreateChatGroupLogic>(Request, action);
        }

        //　チャットグループへメンバーを招待する
        public void ChatInviteMember(int chatGroupId, int[] inviteUserIds, Action<GameWebAPI.RespData_ChatInviteMemberLogic> action = null)
        {
            var Request = new GameWebAPI.ChatInviteMemberLogic();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_ChatInviteMemberLogic();
            Request.queryData.chatGroupId = chatGroupId;
            // The array reference is stored in the query as given.
            Request.queryData.inviteUserIds = inviteUserIds;

            this.APIRequest_Single<GameWebAPI.ReqData_ChatInviteMemberLogic, GameWebAPI.RespData_ChatInviteMemberLogic>(Request, action);
        }

        //　チャットグループへの招待一覧を取得する
        public void GetUserChatInviteList(Action<GameWebAPI.RespData_UserChatInviteListLogic> action = null)
        {
            var Request = new GameWebAPI.UserChatInviteListLogic();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_UserChatInviteListLogic();

            this.APIRequest_Single<GameWebAPI.ReqData_UserChatInviteListLogic, GameWebAPI.RespData_UserChatInviteListLogic>(Request, action);
        }

        //　チャットグループからの招待に返答する
        public void ChatReplyToInvite(int chatMemberInviteId, int reply, Action<GameWebAPI.RespData_ChatReplyToInviteLogic> action = null)
        {
            var Request = new GameWebAPI.ChatReplyToInviteLogic();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_ChatReplyToInviteLogic();
            Request.queryData.chatMemberInviteId = chatMemberInviteId;
            // reply is sent as an integer code; its meaning is decided by the server.
            Request.queryData.reply = reply;

            this.APIRequest_Single<GameWebAPI.ReqData_ChatReplyToInviteLogic, GameWebAPI.RespData_ChatReplyToInviteLogic>(Request, action);
        }

        //　チャットグループへ参加申請する
        public void ChatRequestMember(int cgid, Action<GameWebAPI.RespData_ChatRequestMember> action = null)
        {
            var Request = new GameWebAPI.ChatRequestMember();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_ChatRequestMember();
            Request.queryData.chatGroupId = cgid;
            
            this.APIRequest_Single<GameWebAPI.ReqData_ChatRequestMember, GameWebAPI.RespData_ChatRequestMember>(Request, action);
        }

        //　申請済みのグループ一覧を取得
        public void UserChatRequestList(Action<GameWebAPI.RespData_UserChatRequestList> action = null)
        {
            var Request = new GameWebAPI.UserChatRequestListLogic();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_UserChatRequestList();

            this.APIRequest_Single<GameWebAPI.ReqData_UserChatRequestList, GameWebAPI.RespData_UserChatRequestList>(Request, action);
        }

        //　チャットグループメンバーからの申請一覧を取得
        public void GetChatMemberRequestList(int chatGroupId, Action<GameWebAPI.RespData_ChatMemberRequestList> action = null)
        {
            var Request = new GameWebAPI.ChatMemberRequestListLogic();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_ChatMemberRequestList();
            Request.queryData.chatGroupId = chatGroupId;

            this.APIRequest_Single<GameWebAPI.ReqData_ChatMemberRequestList, GameWebAPI.RespData_ChatMemberRequestList>(Request, action);
        }

        //　チャットグループからの参加申請を承認/拒否する
        public void ChatReplyToRequest(int chatMemberRequestId, int reply, Action<GameWebAPI.RespData_ChatReplyToRequestLogic> action = null)
        {
            var Request = new GameWebAPI.ChatReplyToRequestLogic();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_ChatReplyToRequestLogic();
            Request.queryData.chatMemberRequestId = chatMemberRequestId;
            // Same pattern as ChatReplyToInvite, but keyed by a member request id instead of an
            // invite id.
            Request.queryData.reply = reply;

            this.APIRequest_Single<GameWebAPI.ReqData_ChatReplyToRequestLogic, GameWebAPI.RespData_ChatReplyToRequestLogic>(Request, action);
        }

        //　チャットグループの申請を取り消す
        public void ChatCancelMemberRequest(int chatMemberRequestId, Action<GameWebAPI.RespData_ChatCancelMemberRequestLogic> action = null)
        {
            var Request = new GameWebAPI.ChatCancelMemberRequestLogic();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_ChatCancelMemberRequestLogic();
            Request.queryData.chatMemberRequestId = chatMemberRequestId;

            this.APIRequest_Single<GameWebAPI.ReqData_ChatCancelMemberRequestLogic, GameWebAPI.RespData_ChatCancelMemberRequestLogic>(Request, action);
        }

        //　チャットグループのメンバーリストを取得する
        public void GetChatGroupMemberList(int cgid, Action<GameWebAPI.RespData_ChatGroupMemberList> action = null)
        {
            var Request = new GameWebAPI.ChatGroupMemberList();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_ChatGroupMemberList();
            Request.queryData.chatGroupId = cgid;

            this.APIRequest_Single<GameWebAPI.ReqData_ChatGroupMemberList, GameWebAPI.RespData_ChatGroupMemberList>(Request, action);
        }

        //　チャットグループのオーナー権譲渡する
        public void ChatHandoverGroupOwner(int chatGroupId, int toUserId, Action<GameWebAPI.RespData_ChatHandoverGroupOwnerLogic> action = null)
        {
            var Request = new GameWebAPI.ChatHandoverGroupOwnerLogic();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_ChatHandoverGroupOwnerLogic();
            Request.queryData.chatGroupId = chatGroupId;
            Request.queryData.toUserId = toUserId;

            this.APIRequest_Single<GameWebAPI.ReqData_ChatHandoverGroupOwnerLogic, GameWebAPI.RespData_ChatHandoverGroupOwnerLogic>(Request, action);
        }

        //　チャットグループを編集する
        public void EditChatGroup(int chatGroupId, int categoryId, string groupName, string comment, int approvalType, Action<GameWebAPI.RespData_EditChatGroupLogic> action = null)
        {
            var Request = new GameWebAPI.EditChatGroupLogic();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_EditChatGroupLogic();
            Request.queryData.chatGroupId = chatGroupId;
            Request.queryData.categoryId = categoryId;
            Request.queryData.groupName = groupName;
            Request.queryData.comment = comment;
            Request.queryData.approvalType = approvalType;

            this.APIRequest_Single<GameWebAPI.ReqData_EditChatGroupLogic, GameWebAPI.RespData_EditChatGroupLogic>(Request, action);
        }

        //　チャットグループを削除する
        public void DeleteChatGroup(int chatGroupId, Action<GameWebAPI.RespData_DeleteChatGroupLogic> action = null)
        {
            var Request = new GameWebAPI.DeleteChatGroupLogic();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_DeleteChatGroupLogic();
            Request.queryData.chatGroupId = chatGroupId;

            this.APIRequest_Single<GameWebAPI.ReqData_DeleteChatGroupLogic, GameWebAPI.RespData_DeleteChatGroupLogic>(Request, action);
        }

        //　チャットグループから退会する
        public void ChatResignGroup(int chatGroupId, Action<GameWebAPI.RespData_ChatResignGroupLogic> action = null)
        {
            var Request = new GameWebAPI.ChatResignGroupLogic();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_ChatResignGroupLogic();
            Request.queryData.chatGroupId = chatGroupId;

            this.APIRequest_Single<GameWebAPI.ReqData_ChatResignGroupLogic, GameWebAPI.RespData_ChatResignGroupLogic>(Request, action);
        }

        //　チャットメッセージ履歴情報を取得する
        public void ChatNewMessageHistory(int chatGroupId, int limit, int borderMessageId = 0, Action<GameWebAPI.RespData_ChatNewMessageHistoryLogic> action = null)
        {
            GameWebAPI.ChatNewMessageHistoryLogic Request;
            // A borderMessageId of 0 means no border: the field is left unassigned and keeps the
            // query type's default. Any other value is copied in. Apart from that, both branches
            // build the same request.
            if (borderMessageId == 0)
            {
                Request = new GameWebAPI.ChatNewMessageHistoryLogic();
                Request.retry = false;
                Request.queryData = new GameWebAPI.ReqData_ChatNewMessageHistoryLogic();
                Request.queryData.chatGroupId = chatGroupId;
                Request.queryData.limit = limit;
            }
            else
            {
                Request = new GameWebAPI.ChatNewMessageHistoryLogic();
                Request.retry = false;
                Request.queryData = new GameWebAPI.ReqData_ChatNewMessageHistoryLogic();
                Request.queryData.chatGroupId = chatGroupId;
                Request.queryData.limit = limit;
                Request.queryData.borderMessageId = borderMessageId;
            }

            this.APIRequest_Single<GameWebAPI.ReqData_ChatNewMessageHistoryLogic, GameWebAPI.RespData_ChatNewMessageHistoryLogic>(Request, action);
        }

        //　チャットメッセージ履歴のデータを取得する
        public void GetChatMessageHistoryData(int chatMessageHistoryId, Action<GameWebAPI.RespData_ChatMessageHistoryData> action = null)
        {
            var Request = new GameWebAPI.ChatMessageHistoryData();
            // Request.retry is true here, but the task and dialog still use false because no retry
            // argument is passed below.
            Request.retry = true;
            Request.queryData = new GameWebAPI.ReqData_ChatMessageHistoryData();
            Request.queryData.chatMessageHistoryId = chatMessageHistoryId;

            this.APIRequest_Single<GameWebAPI.ReqData_ChatMessageHistoryData, GameWebAPI.RespData_ChatMessageHistoryData>(Request, action);
        }

        //　チャットグループメンバーから招待情報を取得する
        public void GetChatMemberInviteList(int chatGroupId, Action<GameWebAPI.RespData_ChatMemberInviteList> action = null)
        {
            var Request = new GameWebAPI.ChatMemberInviteList();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_ChatMemberInviteList();
            Request.queryData.chatGroupId = chatGroupId;

            this.APIRequest_Single<GameWebAPI.ReqData_ChatMemberInviteList, GameWebAPI.RespData_ChatMemberInviteList>(Request, action);
        }

        //　チャットグループの全員のメンバーリスト情報を取得
        public void GetChatWholeGroupMemberList(int chatGroupId, Action<GameWebAPI.RespData_ChatWholeGroupMemberList> action = null)
        {
            var Request = new GameWebAPI.ChatWholeGroupMemberList();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_ChatWholeGroupMemberList();
            Request.queryData.chatGroupId = chatGroupId;

            this.APIRequest_Single<GameWebAPI.ReqData_ChatWholeGroupMemberList, GameWebAPI.RespData_ChatWholeGroupMemberList>(Request, action);
        }

        //　チャットグループの情報を取得する
        public void GetChatGroupInfo(long[] chatGroupId, Action<GameWebAPI.RespData_ChatGroupInfo> action = null)
        {
            var Request = new GameWebAPI.ChatGroupInfo();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_ChatGroupInfo();
            // Takes an array of long ids, so several groups can be looked up in one request.
            Request.queryData.chatGroupId = chatGroupId;

            this.APIRequest_Single<GameWebAPI.ReqData_ChatGroupInfo, GameWebAPI.RespData_ChatGroupInfo>(Request, action);
        }

        //　チャットグループからの招待を取り消す
        public void ChatCancelMemberInvite(int chatMemberInviteId, Action<GameWebAPI.RespData_ChatCancelMemberInvite> action = null)
        {
            var Request = new GameWebAPI.ChatCancelMemberInvite();
            Request.retry = false;
            Request.queryData = new GameWebAPI.ReqData_ChatCancelMemberInvite();
            Request.queryData.chatMemberInviteId = chatMemberInviteId;

            this.APIRequest_Single<GameWebAPI.ReqData_ChatCancelMemberInvite, GameWebAPI.RespData_ChatCancelMemberInvite>(Request, action);
        }

        //
        // 全チャットを取得する
        //
        public IEnumerator getUserAllGroupList()
        {
            // Set by the task's completion callback and polled once per frame below.
            bool isFinished = false;

            // 参加中・招待中・申請中の情報を取得する
            APIRequestTask task = APIRequestHelper.NewTask(true);
            // Each list is requested only while its cached field is null. Lists already fetched
            // are reused, so up to three requests are added to the same task.
            if (Instance().currentInfo.joinGroupData == null)
            {
                task.Add(RequestUserChatGroupList(true), true);
            }

            if (Instance().currentInfo.inviteGroupData == null)
            {
                task.Add(RequestUserChatInviteList(true), true);
            }

            if (Instance().currentInfo.requestGroupData == null)
            {
                task.Add(RequestUserChatRequestList(true), true);
            }

            // Only a completion callback is passed. The Request* tasks store their responses into
            // currentInfo before the counts below are read.
            StartCoroutine(task.Start(() => { isFinished = true; }, null));

            while (!isFinished)
            {
                yield return null;
            }

            // 参加しているグループ総数チェック
            int grpListNum = 0;
            // A missing array counts as zero entries.
            if (Instance().currentInfo.joinGroupData.groupList != null)
            {
                grpListNum = Instance().currentInfo.joinGroupData.groupList.Length;
            }
            int reqListNum = 0;
            // Pending requests are read from joinGroupData.requestList, not from requestGroupData.
            if (Instance().currentInfo.joinGroupData.requestList != null)
            {
                reqListNum = Instance().currentInfo.joinGroupData.requestList.Length;
            }
            // Joined groups plus pending requests are compared to the limit. For example, 3 groups
            // and 2 requests give 5, so isMaxJoin is true whenever CHAT_GROUP_JOIN_MAX_NUM is 5 or
            // less.
            if ((grpListNum + reqListNum) >= ChatConstValue.CHAT_GROUP_JOIN_MAX_NUM)
            {
                Instance().currentInfo.isMaxJoin = true;
            }
            else
            {
                Instance().currentInfo.isMaxJoin = false;
            }
        }

        // 参加しているチャットグループの一覧を取得する
        public APIRequestTask RequestUserChatGroupList(bool requestRetry = true)
        {
            // Returns an unstarted task. The request is built only when the task runs the lambda,
            // so requestRetry is read at that point. Only a successful, non-null response
            // overwrites joinGroupData; a failure leaves the previous value in place.
            return APIRequestHelper.New(() =>
            {
                var Request = new GameWebAPI.UserChatGroupList();
                Request.retry = requestRetry;
                Request.queryData = new GameWebAPI.ReqData_UserChatGroupList();
                return APIUtil.Instance().API_Request<GameWebAPI.ReqData_UserChatGroupList, GameWebAPI.RespData_UserChatGroupList>(Request, (bool isSuccess, GameWebAPI.RespData_UserChatGroupList response) =>
                {
                    if (isSuccess && null != response)
                    {
                        Instance().currentInfo.joinGroupData = response;
                    }
                }, null);
            }, true);
        }

        // チャットグループへの招待一覧を取得する
        public APIRequestTask RequestUserChatInviteList(bool requestRetry = true)
        {
            // Same shape as RequestUserChatGroupList, but stores the response in inviteGroupData.
            return APIRequestHelper.New(() =>
            {
                var Request = new GameWebAPI.UserChatInviteListLogic();
                Request.retry = requestRetry;
                Request.queryData = new GameWebAPI.ReqData_UserChatInviteListLogic();
                return APIUtil.Instance().API_Request<GameWebAPI.ReqData_UserChatInviteListLogic, GameWebAPI.RespData_UserChatInviteListLogic>(Request, (bool isSuccess, GameWebAPI.RespData_UserChatInviteListLogic response) =>
                {
                    if (isSuccess && null != response)
                    {
                        Instance().currentInfo.inviteGroupData = response;
                    }
                }, null);
            }, true);
        }

        // 申請済みのグループ一覧を取得する
        public APIRequestTask RequestUserChatRequestList(bool requestRetry = true)
        {
            // Same shape again, storing the response in requestGroupData; callers start the task
            // or add it to another task.
            return APIRequestHelper.New(() =>
            {
                var Request = new GameWebAPI.UserChatRequestListLogic();
                Request.retry = requestRetry;
                Request.queryData = new GameWebAPI.ReqData_UserChatRequestList();
                return APIUtil.Instance().API_Request<GameWebAPI.ReqData_UserChatRequestList, GameWebAPI.RespData_UserChatRequestList>(Request, (bool isSuccess, GameWebAPI.RespData_UserChatRequestList response) =>
                {
                    if (isSuccess && null != response)
                    {
                        Instance().currentInfo.requestGroupData = response;
                    }

                }, null);
            }, true);
        }

        public void GetTcpShardingString(Action<GameWebAPI.RespData_GetTcpShardingString> action)
        {
            var Request = new GameWebAPI.GetTcpShardingString();
            Request.queryData = new GameWebAPI.ReqData_GetTcpShardingString();

            // Called with retry true, so a failure can be retried from the dialog.
            this.APIRequest_Single<GameWebAPI.ReqData_GetTcpShardingString, GameWebAPI.RespData_GetTcpShardingString>(Request, action, true);
        }

        /// <summary>
        /// Runs one request as a fire-and-forget coroutine on this component. On success, action
        /// gets the response if it is not null. On failure, it logs and turns off the GUI barrier
        /// and the loading overlay if either is showing, so the screen is not left blocked, and
        /// action is never called. The retry flag controls both the task's retry and whether the
        /// error dialog offers a retry button.
        /// </summary>
        public void APIRequest_Single<TypeReq, TypeRes>(WebAPI.RequestHeader<TypeReq, TypeRes> request, System.Action<TypeRes> action, bool retry = false)
            where TypeReq : WebAPI.RequestDataBase, new()
            where TypeRes : WebAPI.ResponseData, new()
        {
            // The request is sent only when the task invokes this function.
            Func<IEnumerator> taskImpl = () =>
            {
                return APIUtil.Instance().API_Request(request, (bool isSuccess, TypeRes response) =>
                {
                    if (isSuccess)
                    {
                        if (null != action)
                        {
                            action(response);
                        }
                    }
                    else
                    {
                        Debug.Log("Error : request not success");
                        // Each overlay is turned off only if it is currently shown, and left as it
                        // is otherwise.
                        if (GUIMain.IsBarrierON())
                        {
                            GUIMain.BarrierOFF();
                        }
                        if (Loading.IsShow())
                        {
                            Loading.Invisible();
                        }
                    }
                }, null);
            };

            var task = APIRequestHelper.New(taskImpl, retry);
            // The handler closes over task so that APIRequest_ExceptionAlert can set
            // selectedRetryButton on it. This works because task is assigned before any error can
            // occur.
            task.OnError = (WebAPIException exception) =>
            {
                return APIRequest_ExceptionAlert(exception, retry, task);
            };
            // The completion callback is empty. The coroutine belongs to this MonoBehaviour, so
            // Unity stops it if this GameObject is destroyed or deactivated.
            StartCoroutine(task.Start(() => { }, null));
        }

        /// <summary>
        /// Chooses between two dialogs. A recoverable error shows a network dialog and waits for it
        /// to close. An error that requires going back to the top screen shows that dialog and then
        /// yields forever, so the task never resumes.
        /// </summary>
        IEnumerator APIRequest_ExceptionAlert(WebAPIException exception, bool retry, APIRequestTask task)
        {
            APIAlert apiAlert = new APIAlert();
            if (!exception.IsBackTopScreenError())
            {
                // The retry button is offered only when the request was made with retry true.
                var isDisplayRetryButton = retry;
                // ネットワークダイアログ表示
                if (APIUtil.Instance().alertOnlyCloseButton)
                {
                    isDisplayRetryButton = false;
                }
                apiAlert.NetworkAPIError(exception, isDisplayRetryButton);
                // Waits frame by frame until the dialog closes, before hiding loading and reading
                // the user's choice.
                while (apiAlert.IsOpen()) { yield return null; }

                // The loading display is hidden after the dialog closes, whichever button was
                // chosen.
                MultiBattle.Tools.MultiTools.DispLoading(false);

                // Sets the flag only when retry was chosen; it is never reset to false here.
                if (apiAlert.SelectedRetryButton)
                {
                    task.selectedRetryButton = true;
                }
            }
            else
            {
                // トップ画面遷移ダイアログ表示
                apiAlert.NetworkAPIException(exception);

                // ダイアログを閉じられないようにする
                while (true) { yield return null; }
            }
        }

        /// <summary>
        /// Holds chat state shared across this class and its callers. The three group list fields
        /// are filled by the Request* tasks, and isMaxJoin is computed by getUserAllGroupList. The
        /// other properties are plain storage with no logic.
        /// </summary>
        public class CurrentInfo
        {
            /// <summary>
            /// Null means not fetched yet. getUserAllGroupList fetches only the lists that are
            /// still null.
            /// </summary>
            public GameWebAPI.ResponseData_ChatGroupList joinGroupData;
            public GameWebAPI.ResponseData_ChatGroupList inviteGroupData;
            public GameWebAPI.ResponseData_ChatGroupList requestGroupData;

            public int groupId { get; set; }
            public string groupName { get; set; }
            public int groupMemberNum { get; set; }
            public bool isMaster { get; set; }
            public int groupMessageType { get; set; }
            public string groupLastHistoryId { get; set; }
            /// <summary>
            /// True once joined groups plus pending requests reach
            /// ChatConstValue.CHAT_GROUP_JOIN_MAX_NUM; recomputed on every getUserAllGroupList run.
            /// </summary>
            public bool isMaxJoin { get; set; }
            public string targetNickname { get; set; }
            public int openListType { get; set; }

        }

        // ユーザー情報
        public class UserInfo
        {
            public string userId { get; set; }
            public string userName { get; set; }
        }

        // 送るデータの形
        public class SocketMessage
        {
            /// <summary>
            /// Filled by SendChatMessage: cgi from chatGroupId, msg from message and tp from type.
            /// The system notices in this class use 3 for tp.
            /// </summary>
            public int cgi;
            public string msg;
            public int tp;
        }
    }
