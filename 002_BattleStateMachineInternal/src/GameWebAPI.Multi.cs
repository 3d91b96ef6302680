/*
 * Declares the multiplayer room calls in the same RequestHeader pattern as the chat calls,
 * together with ResultData, the bare success answer that the chat and room calls derive from.
 * Create, join, update and start info each answer with one MultiRoom, and the list call answers
 * with an array of them. Leave, breakup, request registration and dungeon continue answer with
 * ResultData only.
 */
using System.Collections.Generic;

/// <summary>
/// The multiplayer room calls.
/// </summary>
public partial class GameWebAPI
{
	/// <summary>
	/// The answer of a call that only succeeds or not: result 1 on success.
	/// </summary>
	public class ResultData : WebAPI.ResponseData
	{
		/// <summary>
		/// The only field that the simple answers carry; none of the ResultData subclasses here
		/// adds a field.
		/// </summary>
		public int result;
	}

	public class MultiRoom
	{
		public int roomId;
		public int worldDungeonId;
		public int moodType;
		public int announceType;
		public string introduction;
		/// <summary>
		/// Has the same name as the field that ReqData_MultiRoomJoin sends.
		/// </summary>
		public string password;
		public int ownerUserId;
		/// <summary>
		/// Each entry pairs a userId with a userMonsterId; ReqData_MultiRoomUpdate sends that
		/// monster id under the name user_monster_id.
		/// </summary>
		public MultiRoomMember[] member;
	}

	public class MultiRoomMember
	{
		public int userId;
		public int userMonsterId;
	}

	public class MultiRoomList : WebAPI.RequestHeader<ReqData_MultiRoomList, RespData_MultiRoomList>
	{
	}

	public class ReqData_MultiRoomList : WebAPI.RequestDataBase
	{
		public int announceType;
		public int isFriend;
	}

	public class RespData_MultiRoomList : WebAPI.ResponseData
	{
		public MultiRoom[] multiRoomList;
	}

	public class MultiRoomCreate : WebAPI.RequestHeader<ReqData_MultiRoomCreate, RespData_MultiRoomCreate>
	{
	}

	public class ReqData_MultiRoomCreate : WebAPI.RequestDataBase
	{
		public int worldDungeonId;
		public int moodType;
		public int announceType;
		public string introduction;
		public int deckNum;
	}

	public class RespData_MultiRoomCreate : WebAPI.ResponseData
	{
		public MultiRoom multiRoomInfo;
	}

	public class MultiRoomJoin : WebAPI.RequestHeader<ReqData_MultiRoomJoin, RespData_MultiRoomJoin>
	{
	}

	public class ReqData_MultiRoomJoin : WebAPI.RequestDataBase
	{
		public int roomId;
		public string password;
	}

	public class RespData_MultiRoomJoin : WebAPI.ResponseData
	{
		public MultiRoom multiRoomInfo;
	}

	public class MultiRoomLeave : WebAPI.RequestHeader<ReqData_MultiRoomLeave, RespData_MultiRoomLeave>
	{
	}

	public class ReqData_MultiRoomLeave : WebAPI.RequestDataBase
	{
		public int roomId;
	}

	public class RespData_MultiRoomLeave : ResultData
	{
	}

	public class MultiRoomBreakup : WebAPI.RequestHeader<ReqData_MultiRoomBreakup, RespData_MultiRoomBreakup>
	{
	}

	/// <summary>
	/// Carries no roomId, unlike ReqData_MultiRoomLeave, so this request does not name a room.
	/// </summary>
	public class ReqData_MultiRoomBreakup : WebAPI.RequestDataBase
	{
	}

	public class RespData_MultiRoomBreakup : ResultData
	{
	}

	public class MultiRoomRequestRegist : WebAPI.RequestHeader<ReqData_MultiRoomRequestRegist, RespData_MultiRoomRequestRegist>
	{
	}

	public class ReqData_MultiRoomRequestRegist : WebAPI.RequestDataBase
	{
		public int roomId;
		public List<int> userList;
	}

	public class RespData_MultiRoomRequestRegist : ResultData
	{
	}

	public class MultiRoomUpdate : WebAPI.RequestHeader<ReqData_MultiRoomUpdate, RespData_MultiRoomUpdate>
	{
	}

	public class ReqData_MultiRoomUpdate : WebAPI.RequestDataBase
	{
		public int roomId;
		public int user_monster_id;
	}

	public class RespData_MultiRoomUpdate : WebAPI.ResponseData
	{
		public MultiRoom multiRoomInfo;
	}

	public class WorldMultiStartInfo : WebAPI.RequestHeader<ReqData_WorldMultiStartInfo, RespData_WorldMultiStartInfo>
	{
	}

	public class ReqData_WorldMultiStartInfo : WebAPI.RequestDataBase
	{
		/// <summary>
		/// The same startId goes to WorldMultiDungeonContinueLogic, together with the floor and
		/// round numbers.
		/// </summary>
		public int startId;
	}

	public class RespData_WorldMultiStartInfo : WebAPI.ResponseData
	{
		public MultiRoom multiRoomInfo;
	}

	public class WorldMultiDungeonContinueLogic : WebAPI.RequestHeader<ReqData_WorldMultiDungeonContinueLogic, RespData_WorldMultiDungeonContinueLogic>
	{
	}

	public class ReqData_WorldMultiDungeonContinueLogic : WebAPI.RequestDataBase
	{
		public int startId;
		public int floorNum;
		public int roundNum;
		/// <summary>
		/// User monster ids are strings here, while MultiRoomMember.userMonsterId is an int, so
		/// each must be turned into text: 17 becomes "17".
		/// </summary>
		public string[] userMonsterId;
	}

	public class RespData_WorldMultiDungeonContinueLogic : ResultData
	{
	}

	public class GetTcpShardingString : WebAPI.RequestHeader<ReqData_GetTcpShardingString, RespData_GetTcpShardingString>
	{
	}

	public class ReqData_GetTcpShardingString : WebAPI.RequestDataBase
	{
	}

	public class RespData_GetTcpShardingString : WebAPI.ResponseData
	{
		public string shardingString;
	}
}
