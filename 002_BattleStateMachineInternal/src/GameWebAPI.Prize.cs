/// <summary>
/// The present box calls, and the player's data that the game reloads after a present.
/// </summary>
public partial class GameWebAPI
{
	public class PR_PrizeData : WebAPI.RequestHeader<PR_Req_PrizeData, RespDataPR_PrizeData>
	{
	}

	public class PR_Req_PrizeData : WebAPI.RequestDataBase
	{
		/// <summary>
		/// The present panel counts pages from 1; a row's CountNumber is (page - 1) * 100 + i + 1,
		/// so the first row of page 3 is 201.
		/// </summary>
		public int page;
	}

	public class RespDataPR_PrizeData : WebAPI.ResponseData
	{
		public string prizeTotalCount;
		/// <summary>
		/// The panel builds one list row per entry, in order.
		/// </summary>
		public PrizeData[] prizeData;

		public class PrizeData
		{
			public string receiveId;
			/// <summary>
			/// The text form of the ids in MasterDataMng.AssetCategory, so "1" must be parsed
			/// before it can be compared with MONSTER.
			/// </summary>
			public string assetCategoryId;
			/// <summary>
			/// For a monster present, the panel's Show looks for the box monster whose monsterId
			/// equals this string.
			/// </summary>
			public string assetValue;
			public string assetNum;
			public string message;
			public string receiveLimitTime;
			public int isAssetNumLimitOver;
		}
	}

	public class PR_PrizeReceiveIds : WebAPI.RequestHeader<PR_Req_PrizeReceiveIds, RespDataPR_PrizeReceiveIds>
	{
	}

	/// <summary>
	/// receiveType 1 receives the whole page, 2 the receiveIds.
	/// </summary>
	public class PR_Req_PrizeReceiveIds : WebAPI.RequestDataBase
	{
		public int receiveType;
		/// <summary>
		/// A string here while PR_Req_PrizeData.page is an int, so page 2 is sent as "2".
		/// </summary>
		public string page;
		public string[] receiveIds;
	}

	public class RespDataPR_PrizeReceiveIds : WebAPI.ResponseData
	{
		public string[] prizeReceiveIds;
	}

	public class PR_PrizeReceiveHistory : WebAPI.RequestHeader<PR_Req_PrizeReceiveHistory, RespDataPR_PrizeReceiveHistory>
	{
	}

	public class PR_Req_PrizeReceiveHistory : WebAPI.RequestDataBase
	{
	}

	public class RespDataPR_PrizeReceiveHistory : WebAPI.ResponseData
	{
		/// <summary>
		/// The panel passes this answer to AllBuildHistry to build the history list.
		/// </summary>
		public PrizeReceiveHistory[] prizeReceiveHistory;

		public class PrizeReceiveHistory
		{
			public string assetCategoryId;
			public string assetValue;
			public string assetNum;
			public string message;
			public string updateTime;
		}
	}

	public class PlayerInfo : WebAPI.RequestHeader<ReqData_PlayerInfo, RespDataUS_PlayerInfo>
	{
	}

	public class ReqData_PlayerInfo : WebAPI.RequestDataBase
	{
	}

	public class RespDataUS_PlayerInfo : WebAPI.ResponseData
	{
		public Info playerInfo;

		public class Info
		{
			public string nickname;
			public int stone;
			public int point;
			public int tip;
			public int meat;
		}
	}

	public class UserSoulData : WebAPI.RequestHeader<ReqData_UserSoulData, RespDataUS_GetSoulInfo>
	{
	}

	public class ReqData_UserSoulData : WebAPI.RequestDataBase
	{
	}

	public class RespDataUS_GetSoulInfo : WebAPI.ResponseData
	{
		public SoulInfo[] userSoulData;

		public class SoulInfo
		{
			public string soulId;
			public int num;
		}
	}

	public class UserMonsterList : WebAPI.RequestHeader<ReqData_UserMonsterList, RespDataUS_GetMonsterList>
	{
	}

	public class ReqData_UserMonsterList : WebAPI.RequestDataBase
	{
	}

	public class RespDataUS_GetMonsterList : WebAPI.ResponseData
	{
		/// <summary>
		/// MonsterDataMng.RefreshMonsterDataList turns each entry into a MonsterData by its
		/// monsterId alone, and userMonsterId is not read there.
		/// </summary>
		public UserMonster[] userMonsterList;

		public class UserMonster
		{
			public int userMonsterId;
			public string monsterId;
		}
	}

	public class MyPageData : WebAPI.RequestHeader<ReqData_MyPageData, RespDataMP_MyPage>
	{
	}

	public class ReqData_MyPageData : WebAPI.RequestDataBase
	{
	}

	public class RespDataMP_MyPage : WebAPI.ResponseData
	{
		public int prizeNum;
	}
}
