// Plain stand-in of the game's server: its state, as seed.json holds it.
using System.Collections.Generic;

namespace GameServer
{
    public class Seed
    {
        public int nextId;
        public int playerUserId;
        public List<User> users;
        public List<int> friends;
        public List<Room> rooms;
        public List<Group> groups;
        public List<Invite> invites;
        public List<JoinRequest> requests;
        public List<Message> messages;
        public Player player;
        public List<Prize> prizes;
        public List<Prize> prizeHistory;
    }

    /// <summary>The player's holdings; monsterMax is the room of the monster box.</summary>
    public class Player
    {
        public string nickname;
        public int stone;
        public int point;
        public int tip;
        public int meat;
        public int monsterMax;
        public List<UserMonster> monsters;
        public Dictionary<string, int> souls;
        public Dictionary<string, int> items;
    }

    public class UserMonster
    {
        public int userMonsterId;
        public string monsterId;
    }

    public class Prize
    {
        public string receiveId;
        public string assetCategoryId;
        public string assetValue;
        public string assetNum;
        public string message;
        public string receiveLimitTime;
        public string updateTime;
    }

    public class User
    {
        public int userId;
        public string nickname;
    }

    public class Room
    {
        public int roomId;
        public int worldDungeonId;
        public int moodType;
        public int announceType;
        public string introduction;
        public string password;
        public int ownerUserId;
        public List<RoomMember> member;
        public List<int> requestUserIds;
    }

    public class RoomMember
    {
        public int userId;
        public int userMonsterId;
    }

    public class Group
    {
        public int chatGroupId;
        public string groupName;
        public string comment;
        public int categoryId;
        public int approvalType;
        public int ownerUserId;
        public List<int> members;
    }

    public class Invite
    {
        public int chatMemberInviteId;
        public int chatGroupId;
        public int userId;
    }

    public class JoinRequest
    {
        public int chatMemberRequestId;
        public int chatGroupId;
        public int userId;
    }

    public class Message
    {
        public int chatMessageHistoryId;
        public int chatGroupId;
        public int userId;
        public string message;
        public int type;
    }
}
