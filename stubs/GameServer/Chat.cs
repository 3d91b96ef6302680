// Plain stand-in of the game's server: the chat groups, their invites, join requests and messages.
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public static partial class Server
    {
        private const int RECRUIT_PAGE_SIZE = 20;

        /// <summary>approvalType 1: anyone may join at once; 2: the owner approves each request.</summary>
        private const int APPROVAL_OFF = 1;

        private static void RegisterChat()
        {
            int me() => state.playerUserId;
            apis["UserChatGroupList"] = p => GroupList(Views(state.groups.Where(g => g.members.Contains(me()))),
                state.requests.Where(r => r.userId == me()).Select(r => GroupView(FindGroup(r.chatGroupId), 0, r.chatMemberRequestId)));
            apis["ChatRecruitGroupListLogic"] = p =>
            {
                List<int> categories = Ints(p, "categoryId");
                List<int> approvals = Ints(p, "approvalType");
                IEnumerable<Group> found = state.groups.Where(g => !g.members.Contains(me())
                    && (categories.Count == 0 || categories.Contains(g.categoryId)) && (approvals.Count == 0 || approvals.Contains(g.approvalType)));
                found = (Int(p, "sortType") == 2) ? found.OrderBy(g => g.members.Count) : found.OrderByDescending(g => g.members.Count);
                return GroupList(Views(found.Skip((Int(p, "page") - 1) * RECRUIT_PAGE_SIZE).Take(RECRUIT_PAGE_SIZE)), null);
            };
            apis["CreateChatGroupLogic"] = p =>
            {
                Group group = new Group { chatGroupId = NextId(), ownerUserId = me(), members = new List<int> { me() } };
                Edit(group, p);
                state.groups.Add(group);
                return new Dictionary<string, object> { { "chatGroup", GroupView(group, 0, 0) } };
            };
            apis["ChatInviteMemberLogic"] = p =>
            {
                Group group = FindGroup(Int(p, "chatGroupId"));
                foreach (int userId in Ints(p, "inviteUserIds").Where(u => !group.members.Contains(u)))
                {
                    state.invites.Add(new Invite { chatMemberInviteId = NextId(), chatGroupId = group.chatGroupId, userId = userId });
                }
                return Result();
            };
            apis["UserChatInviteListLogic"] = p => GroupList(
                state.invites.Where(i => i.userId == me()).Select(i => GroupView(FindGroup(i.chatGroupId), i.chatMemberInviteId, 0)), null);
            apis["ChatReplyToInviteLogic"] = p =>
            {
                Invite invite = Find(state.invites, i => i.chatMemberInviteId == Int(p, "chatMemberInviteId"), "E-CG03", "The invitation is not found.");
                state.invites.Remove(invite);
                if (Int(p, "reply") == 1)
                {
                    Join(FindGroup(invite.chatGroupId), invite.userId);
                }
                return Result();
            };
            apis["ChatRequestMember"] = p =>
            {
                Group group = FindGroup(Int(p, "chatGroupId"));
                if (group.members.Contains(me()) || state.requests.Any(r => r.chatGroupId == group.chatGroupId && r.userId == me()))
                {
                    throw new Refusal("E-CG02", "You have asked to join already.");
                }
                if (group.approvalType == APPROVAL_OFF)
                {
                    Join(group, me());
                }
                else
                {
                    state.requests.Add(new JoinRequest { chatMemberRequestId = NextId(), chatGroupId = group.chatGroupId, userId = me() });
                }
                return Result();
            };
            apis["UserChatRequestListLogic"] = p => GroupList(
                state.requests.Where(r => r.userId == me()).Select(r => GroupView(FindGroup(r.chatGroupId), 0, r.chatMemberRequestId)), null);
            apis["ChatMemberRequestListLogic"] = p => MemberList(
                state.requests.Where(r => r.chatGroupId == Int(p, "chatGroupId")).Select(r => MemberView(r.userId, 0, r.chatMemberRequestId)));
            apis["ChatReplyToRequestLogic"] = p =>
            {
                JoinRequest request = Find(state.requests, r => r.chatMemberRequestId == Int(p, "chatMemberRequestId"), "E-CG04", "The request is not found.");
                state.requests.Remove(request);
                if (Int(p, "reply") == 1)
                {
                    Join(FindGroup(request.chatGroupId), request.userId);
                }
                return Result();
            };
            apis["ChatCancelMemberRequestLogic"] = p =>
            {
                state.requests.Remove(Find(state.requests, r => r.chatMemberRequestId == Int(p, "chatMemberRequestId"), "E-CG04", "The request is not found."));
                return Result();
            };
            apis["ChatGroupMemberList"] = p => MemberList(FindGroup(Int(p, "chatGroupId")).members.Select(u => MemberView(u, 0, 0)));
            apis["ChatHandoverGroupOwnerLogic"] = p =>
            {
                Group group = OwnGroup(p);
                if (!group.members.Contains(Int(p, "toUserId")))
                {
                    throw new Refusal("E-CG06", "The user is not a member.");
                }
                group.ownerUserId = Int(p, "toUserId");
                return Result();
            };
            apis["EditChatGroupLogic"] = p =>
            {
                Edit(OwnGroup(p), p);
                return Result();
            };
            apis["DeleteChatGroupLogic"] = p =>
            {
                Group group = OwnGroup(p);
                state.groups.Remove(group);
                state.invites.RemoveAll(i => i.chatGroupId == group.chatGroupId);
                state.requests.RemoveAll(r => r.chatGroupId == group.chatGroupId);
                state.messages.RemoveAll(m => m.chatGroupId == group.chatGroupId);
                return Result();
            };
            apis["ChatResignGroupLogic"] = p =>
            {
                Group group = FindGroup(Int(p, "chatGroupId"));
                if (group.ownerUserId == me())
                {
                    throw new Refusal("E-CG07", "The owner cannot leave the group.");
                }
                group.members.Remove(me());
                return Result();
            };
            apis["ChatNewMessageHistoryLogic"] = p =>
            {
                IEnumerable<Message> messages = state.messages.Where(m => m.chatGroupId == Int(p, "chatGroupId")
                    && (Int(p, "borderMessageId") == 0 || m.chatMessageHistoryId < Int(p, "borderMessageId")));
                return new Dictionary<string, object> { { "messageList", messages.Reverse().Take(Int(p, "limit")).Reverse().ToArray() } };
            };
            apis["ChatMessageHistoryData"] = p => new Dictionary<string, object>
            {
                { "message", Find(state.messages, m => m.chatMessageHistoryId == Int(p, "chatMessageHistoryId"), "E-CG08", "The message is not found.") },
            };
            apis["ChatMemberInviteList"] = p => MemberList(
                state.invites.Where(i => i.chatGroupId == Int(p, "chatGroupId")).Select(i => MemberView(i.userId, i.chatMemberInviteId, 0)));
            apis["ChatWholeGroupMemberList"] = p =>
            {
                int groupId = Int(p, "chatGroupId");
                return MemberList(FindGroup(groupId).members.Select(u => MemberView(u, 0, 0))
                    .Concat(state.invites.Where(i => i.chatGroupId == groupId).Select(i => MemberView(i.userId, i.chatMemberInviteId, 0)))
                    .Concat(state.requests.Where(r => r.chatGroupId == groupId).Select(r => MemberView(r.userId, 0, r.chatMemberRequestId))));
            };
            apis["ChatGroupInfo"] = p => GroupList(Views(Ints(p, "chatGroupId").Select(FindGroup)), null);
            apis["ChatCancelMemberInvite"] = p =>
            {
                state.invites.Remove(Find(state.invites, i => i.chatMemberInviteId == Int(p, "chatMemberInviteId"), "E-CG03", "The invitation is not found."));
                return Result();
            };
        }

        private static void AddMessage(int chatGroupId, int userId, string text, int type)
        {
            state.messages.Add(new Message { chatMessageHistoryId = NextId(), chatGroupId = chatGroupId, userId = userId, message = text, type = type });
        }

        private static void Join(Group group, int userId)
        {
            if (!group.members.Contains(userId))
            {
                group.members.Add(userId);
            }
        }

        private static void Edit(Group group, JsonData p)
        {
            group.categoryId = Int(p, "categoryId");
            group.groupName = Str(p, "groupName");
            group.comment = Str(p, "comment");
            group.approvalType = Int(p, "approvalType");
        }

        private static Group FindGroup(int chatGroupId)
        {
            return Find(state.groups, g => g.chatGroupId == chatGroupId, "E-CG01", "The chat group is not found.");
        }

        private static Group OwnGroup(JsonData p)
        {
            Group group = FindGroup(Int(p, "chatGroupId"));
            if (group.ownerUserId != state.playerUserId)
            {
                throw new Refusal("E-CG05", "Only the owner may do this.");
            }
            return group;
        }

        private static T Find<T>(List<T> list, System.Func<T, bool> match, string code, string message)
        {
            T found = list.FirstOrDefault(match);
            if (found == null)
            {
                throw new Refusal(code, message);
            }
            return found;
        }

        private static Dictionary<string, object> GroupView(Group g, int inviteId, int requestId)
        {
            return new Dictionary<string, object>
            {
                { "chatGroupId", g.chatGroupId }, { "groupName", g.groupName }, { "comment", g.comment }, { "categoryId", g.categoryId },
                { "approvalType", g.approvalType }, { "ownerUserId", g.ownerUserId }, { "memberNum", g.members.Count },
                { "chatMemberInviteId", inviteId }, { "chatMemberRequestId", requestId },
            };
        }

        private static Dictionary<string, object> GroupList(IEnumerable<Dictionary<string, object>> groupList, IEnumerable<Dictionary<string, object>> requestList)
        {
            return new Dictionary<string, object> { { "groupList", groupList.ToArray() }, { "requestList", requestList?.ToArray() } };
        }

        private static IEnumerable<Dictionary<string, object>> Views(IEnumerable<Group> groups)
        {
            return groups.Select(g => GroupView(g, 0, 0));
        }

        private static Dictionary<string, object> MemberView(int userId, int inviteId, int requestId)
        {
            User user = state.users.FirstOrDefault(u => u.userId == userId);
            return new Dictionary<string, object>
            {
                { "userId", userId }, { "nickname", (user != null) ? user.nickname : null }, { "chatMemberInviteId", inviteId }, { "chatMemberRequestId", requestId },
            };
        }

        private static Dictionary<string, object> MemberList(IEnumerable<Dictionary<string, object>> members)
        {
            return new Dictionary<string, object> { { "memberList", members.ToArray() } };
        }
    }
}
