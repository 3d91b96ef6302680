/*
 * Declares the request and response shapes for the chat group calls. Each call is a class deriving
 * WebAPI.RequestHeader, whose two type arguments name its request data and its response data; the
 * request data derives WebAPI.RequestDataBase and holds the fields sent. Calls that answer with
 * groups share ResponseData_ChatGroupList, and calls that answer with people return an array of
 * ChatMember. Calls that only succeed or fail derive ResultData, which is declared with the
 * multiplayer calls. The chatMemberInviteId and chatMemberRequestId carried on ChatGroup and
 * ChatMember have the same names as the fields that the reply and cancel requests send.
 */
using System.Collections.Generic;

/// <summary>
/// The chat group calls.
/// </summary>
public partial class GameWebAPI
{
	/// <summary>
	/// Chat groups: for the player's own list, requestList holds the groups asked to join.
	/// </summary>
	public class ResponseData_ChatGroupList : WebAPI.ResponseData
	{
		/// <summary>
		/// Shared by the user's group list, recruit list, invite list, request list and group info
		/// answers, each entry being a ChatGroup.
		/// </summary>
		public ChatGroup[] groupList;
		public ChatGroup[] requestList;
	}

	/// <summary>
	/// One group as the server describes it; it is also the single group returned when a group is
	/// created.
	/// </summary>
	public class ChatGroup
	{
		public int chatGroupId;
		public string groupName;
		public string comment;
		public int categoryId;
		public int approvalType;
		public int ownerUserId;
		public int memberNum;
		/// <summary>
		/// Same name as the field that ReqData_ChatReplyToInviteLogic and
		/// ReqData_ChatCancelMemberInvite send.
		/// </summary>
		public int chatMemberInviteId;
		/// <summary>
		/// Same name as the field that ReqData_ChatReplyToRequestLogic and
		/// ReqData_ChatCancelMemberRequestLogic send.
		/// </summary>
		public int chatMemberRequestId;
	}

	/// <summary>
	/// One person in the member request, group member, invite and whole group member lists; its two
	/// ids are named as on ChatGroup.
	/// </summary>
	public class ChatMember
	{
		public int userId;
		public string nickname;
		public int chatMemberInviteId;
		public int chatMemberRequestId;
	}

	/// <summary>
	/// One message of a group's history; chatMessageHistoryId is the key that
	/// ReqData_ChatMessageHistoryData sends to fetch a single message.
	/// </summary>
	public class ChatMessage
	{
		public int chatMessageHistoryId;
		public int userId;
		public string message;
		public int type;
	}

	/// <summary>
	/// Its request data is empty, so this call sends no fields of its own beyond what
	/// RequestDataBase carries.
	/// </summary>
	public class UserChatGroupList : WebAPI.RequestHeader<ReqData_UserChatGroupList, RespData_UserChatGroupList>
	{
	}

	public class ReqData_UserChatGroupList : WebAPI.RequestDataBase
	{
	}

	public class RespData_UserChatGroupList : ResponseData_ChatGroupList
	{
	}

	public class ChatRecruitGroupListLogic : WebAPI.RequestHeader<ReqData_ChatRecruitGroupListLogic, RespData_ChatRecruitGroupListLogic>
	{
	}

	public class ReqData_ChatRecruitGroupListLogic : WebAPI.RequestDataBase
	{
		/// <summary>
		/// A list rather than the single int categoryId of the create and edit requests, so several
		/// categories can be sent in one search; approvalType is a list in the same way.
		/// </summary>
		public List<int> categoryId;
		public List<int> approvalType;
		public int sortType;
		/// <summary>
		/// sortType and page are plain ints passed through as set; this type keeps no range for
		/// them.
		/// </summary>
		public int page;
	}

	public class RespData_ChatRecruitGroupListLogic : ResponseData_ChatGroupList
	{
	}

	/// <summary>
	/// Answers with the created ChatGroup rather than a bare result, so the new chatGroupId comes
	/// back in the same call.
	/// </summary>
	public class CreateChatGroupLogic : WebAPI.RequestHeader<ReqData_CreateChatGroupLogic, RespData_CreateChatGroupLogic>
	{
	}

	public class ReqData_CreateChatGroupLogic : WebAPI.RequestDataBase
	{
		public int categoryId;
		public string groupName;
		public string comment;
		public int approvalType;
	}

	public class RespData_CreateChatGroupLogic : WebAPI.ResponseData
	{
		public ChatGroup chatGroup;
	}

	public class ChatInviteMemberLogic : WebAPI.RequestHeader<ReqData_ChatInviteMemberLogic, RespData_ChatInviteMemberLogic>
	{
	}

	public class ReqData_ChatInviteMemberLogic : WebAPI.RequestDataBase
	{
		public int chatGroupId;
		/// <summary>
		/// Several users go in one invite call, all for the one chatGroupId.
		/// </summary>
		public int[] inviteUserIds;
	}

	public class RespData_ChatInviteMemberLogic : ResultData
	{
	}

	public class UserChatInviteListLogic : WebAPI.RequestHeader<ReqData_UserChatInviteListLogic, RespData_UserChatInviteListLogic>
	{
	}

	public class ReqData_UserChatInviteListLogic : WebAPI.RequestDataBase
	{
	}

	public class RespData_UserChatInviteListLogic : ResponseData_ChatGroupList
	{
	}

	public class ChatReplyToInviteLogic : WebAPI.RequestHeader<ReqData_ChatReplyToInviteLogic, RespData_ChatReplyToInviteLogic>
	{
	}

	public class ReqData_ChatReplyToInviteLogic : WebAPI.RequestDataBase
	{
		public int chatMemberInviteId;
		/// <summary>
		/// Same shape as ReqData_ChatReplyToRequestLogic.reply; these types do not define which
		/// values it takes.
		/// </summary>
		public int reply;
	}

	public class RespData_ChatReplyToInviteLogic : ResultData
	{
	}

	public class ChatRequestMember : WebAPI.RequestHeader<ReqData_ChatRequestMember, RespData_ChatRequestMember>
	{
	}

	public class ReqData_ChatRequestMember : WebAPI.RequestDataBase
	{
		public int chatGroupId;
	}

	public class RespData_ChatRequestMember : ResultData
	{
	}

	public class UserChatRequestListLogic : WebAPI.RequestHeader<ReqData_UserChatRequestList, RespData_UserChatRequestList>
	{
	}

	public class ReqData_UserChatRequestList : WebAPI.RequestDataBase
	{
	}

	public class RespData_UserChatRequestList : ResponseData_ChatGroupList
	{
	}

	/// <summary>
	/// Answers with ChatMember entries for one group, not with ChatGroup entries like the user's
	/// own request list.
	/// </summary>
	public class ChatMemberRequestListLogic : WebAPI.RequestHeader<ReqData_ChatMemberRequestList, RespData_ChatMemberRequestList>
	{
	}

	public class ReqData_ChatMemberRequestList : WebAPI.RequestDataBase
	{
		public int chatGroupId;
	}

	public class RespData_ChatMemberRequestList : WebAPI.ResponseData
	{
		public ChatMember[] memberList;
	}

	public class ChatReplyToRequestLogic : WebAPI.RequestHeader<ReqData_ChatReplyToRequestLogic, RespData_ChatReplyToRequestLogic>
	{
	}

	public class ReqData_ChatReplyToRequestLogic : WebAPI.RequestDataBase
	{
		public int chatMemberRequestId;
		public int reply;
	}

	public class RespData_ChatReplyToRequestLogic : ResultData
	{
	}

	public class ChatCancelMemberRequestLogic : WebAPI.RequestHeader<ReqData_ChatCancelMemberRequestLogic, RespData_ChatCancelMemberRequestLogic>
	{
	}

	public class ReqData_ChatCancelMemberRequestLogic : WebAPI.RequestDataBase
	{
		public int chatMemberRequestId;
	}

	public class RespData_ChatCancelMemberRequestLogic : ResultData
	{
	}

	public class ChatGroupMemberList : WebAPI.RequestHeader<ReqData_ChatGroupMemberList, RespData_ChatGroupMemberList>
	{
	}

	public class ReqData_ChatGroupMemberList : WebAPI.RequestDataBase
	{
		public int chatGroupId;
	}

	public class RespData_ChatGroupMemberList : WebAPI.ResponseData
	{
		public ChatMember[] memberList;
	}

	public class ChatHandoverGroupOwnerLogic : WebAPI.RequestHeader<ReqData_ChatHandoverGroupOwnerLogic, RespData_ChatHandoverGroupOwnerLogic>
	{
	}

	public class ReqData_ChatHandoverGroupOwnerLogic : WebAPI.RequestDataBase
	{
		public int chatGroupId;
		public int toUserId;
	}

	public class RespData_ChatHandoverGroupOwnerLogic : ResultData
	{
	}

	public class EditChatGroupLogic : WebAPI.RequestHeader<ReqData_EditChatGroupLogic, RespData_EditChatGroupLogic>
	{
	}

	/// <summary>
	/// Carries every group field that creation sends, plus the group id, so each edit sends the
	/// full set of fields.
	/// </summary>
	public class ReqData_EditChatGroupLogic : WebAPI.RequestDataBase
	{
		public int chatGroupId;
		public int categoryId;
		public string groupName;
		public string comment;
		public int approvalType;
	}

	public class RespData_EditChatGroupLogic : ResultData
	{
	}

	public class DeleteChatGroupLogic : WebAPI.RequestHeader<ReqData_DeleteChatGroupLogic, RespData_DeleteChatGroupLogic>
	{
	}

	public class ReqData_DeleteChatGroupLogic : WebAPI.RequestDataBase
	{
		public int chatGroupId;
	}

	public class RespData_DeleteChatGroupLogic : ResultData
	{
	}

	public class ChatResignGroupLogic : WebAPI.RequestHeader<ReqData_ChatResignGroupLogic, RespData_ChatResignGroupLogic>
	{
	}

	public class ReqData_ChatResignGroupLogic : WebAPI.RequestDataBase
	{
		public int chatGroupId;
	}

	public class RespData_ChatResignGroupLogic : ResultData
	{
	}

	public class ChatNewMessageHistoryLogic : WebAPI.RequestHeader<ReqData_ChatNewMessageHistoryLogic, RespData_ChatNewMessageHistoryLogic>
	{
	}

	public class ReqData_ChatNewMessageHistoryLogic : WebAPI.RequestDataBase
	{
		public int chatGroupId;
		/// <summary>
		/// limit and borderMessageId are sent as given; the answer is an array of ChatMessage,
		/// while ChatMessageHistoryData fetches a single message.
		/// </summary>
		public int limit;
		public int borderMessageId;
	}

	public class RespData_ChatNewMessageHistoryLogic : WebAPI.ResponseData
	{
		public ChatMessage[] messageList;
	}

	public class ChatMessageHistoryData : WebAPI.RequestHeader<ReqData_ChatMessageHistoryData, RespData_ChatMessageHistoryData>
	{
	}

	public class ReqData_ChatMessageHistoryData : WebAPI.RequestDataBase
	{
		public int chatMessageHistoryId;
	}

	public class RespData_ChatMessageHistoryData : WebAPI.ResponseData
	{
		public ChatMessage message;
	}

	public class ChatMemberInviteList : WebAPI.RequestHeader<ReqData_ChatMemberInviteList, RespData_ChatMemberInviteList>
	{
	}

	public class ReqData_ChatMemberInviteList : WebAPI.RequestDataBase
	{
		public int chatGroupId;
	}

	public class RespData_ChatMemberInviteList : WebAPI.ResponseData
	{
		public ChatMember[] memberList;
	}

	public class ChatWholeGroupMemberList : WebAPI.RequestHeader<ReqData_ChatWholeGroupMemberList, RespData_ChatWholeGroupMemberList>
	{
	}

	public class ReqData_ChatWholeGroupMemberList : WebAPI.RequestDataBase
	{
		public int chatGroupId;
	}

	public class RespData_ChatWholeGroupMemberList : WebAPI.ResponseData
	{
		public ChatMember[] memberList;
	}

	public class ChatGroupInfo : WebAPI.RequestHeader<ReqData_ChatGroupInfo, RespData_ChatGroupInfo>
	{
	}

	public class ReqData_ChatGroupInfo : WebAPI.RequestDataBase
	{
		/// <summary>
		/// Typed long[] although ChatGroup.chatGroupId is an int; each int id widens to long
		/// implicitly, so 42 is sent as 42L, and one call can ask for several groups.
		/// </summary>
		public long[] chatGroupId;
	}

	public class RespData_ChatGroupInfo : ResponseData_ChatGroupList
	{
	}

	public class ChatCancelMemberInvite : WebAPI.RequestHeader<ReqData_ChatCancelMemberInvite, RespData_ChatCancelMemberInvite>
	{
	}

	public class ReqData_ChatCancelMemberInvite : WebAPI.RequestDataBase
	{
		public int chatMemberInviteId;
	}

	public class RespData_ChatCancelMemberInvite : ResultData
	{
	}
}
