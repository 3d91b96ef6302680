// Plain stand-in of the game's server: the multiplayer rooms.
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public static partial class Server
    {
        private const int ROOM_MEMBER_MAX = 4;

        private static void RegisterRooms()
        {
            apis["MultiRoomList"] = p => new Dictionary<string, object>
            {
                { "multiRoomList", state.rooms.Where(r => (Int(p, "announceType") == 0 || r.announceType == Int(p, "announceType"))
                    && (Int(p, "isFriend") == 0 || state.friends.Contains(r.ownerUserId))).ToArray() },
            };
            apis["MultiRoomCreate"] = p =>
            {
                int roomId = NextId();
                Room room = new Room
                {
                    roomId = roomId,
                    worldDungeonId = Int(p, "worldDungeonId"),
                    moodType = Int(p, "moodType"),
                    announceType = Int(p, "announceType"),
                    introduction = Str(p, "introduction"),
                    password = (roomId * 7919 % 10000).ToString("D4"),
                    ownerUserId = state.playerUserId,
                    member = new List<RoomMember> { new RoomMember { userId = state.playerUserId } },
                    requestUserIds = new List<int>(),
                };
                state.rooms.Add(room);
                return new Dictionary<string, object> { { "multiRoomInfo", room } };
            };
            apis["MultiRoomJoin"] = p =>
            {
                Room room = FindRoom(Int(p, "roomId"));
                if (room.password != Str(p, "password"))
                {
                    throw new Refusal("E-MR02", "The password does not match.");
                }
                if (!room.member.Any(m => m.userId == state.playerUserId))
                {
                    if (room.member.Count >= ROOM_MEMBER_MAX)
                    {
                        throw new Refusal("E-MR03", "The room is full.");
                    }
                    room.member.Add(new RoomMember { userId = state.playerUserId });
                }
                return new Dictionary<string, object> { { "multiRoomInfo", room } };
            };
            apis["MultiRoomLeave"] = p =>
            {
                Room room = FindRoom(Int(p, "roomId"));
                room.member.RemoveAll(m => m.userId == state.playerUserId);
                if (room.member.Count == 0)
                {
                    state.rooms.Remove(room);
                }
                return Result();
            };
            apis["MultiRoomBreakup"] = p =>
            {
                if (state.rooms.RemoveAll(r => r.ownerUserId == state.playerUserId) == 0)
                {
                    throw new Refusal("E-MR04", "You have no room.");
                }
                return Result();
            };
            apis["MultiRoomRequestRegist"] = p =>
            {
                FindRoom(Int(p, "roomId")).requestUserIds.AddRange(Ints(p, "userList"));
                return Result();
            };
            apis["MultiRoomUpdate"] = p =>
            {
                Room room = FindRoom(Int(p, "roomId"));
                RoomMember me = room.member.FirstOrDefault(m => m.userId == state.playerUserId);
                if (me == null)
                {
                    throw new Refusal("E-MR05", "You are not in the room.");
                }
                me.userMonsterId = Int(p, "user_monster_id");
                return new Dictionary<string, object> { { "multiRoomInfo", room } };
            };
            apis["WorldMultiStartInfo"] = p => new Dictionary<string, object> { { "multiRoomInfo", FindRoom(Int(p, "startId")) } };
            // A continue costs one stone; result 0 when there is none left.
            apis["WorldMultiDungeonContinueLogic"] = p =>
            {
                if (state.player.stone < 1)
                {
                    return new Dictionary<string, object> { { "result", 0 } };
                }
                state.player.stone--;
                return Result();
            };
            apis["GetTcpShardingString"] = p => new Dictionary<string, object> { { "shardingString", "127.0.0.1:" + ChatPort } };
        }

        private static Room FindRoom(int roomId)
        {
            Room room = state.rooms.FirstOrDefault(r => r.roomId == roomId);
            if (room == null)
            {
                throw new Refusal("E-MR01", "The room is not found.");
            }
            return room;
        }
    }
}
