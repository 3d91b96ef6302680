using static GameWebAPI;

/// <summary>
/// The player's status and souls, as the server last sent them.
/// </summary>
public class UserDataMng : Singleton<UserDataMng>
{
	public RespDataUS_PlayerInfo.Info playerInfo;

	public RespDataUS_GetSoulInfo.SoulInfo[] userSoulData;

	public APIRequestTask RequestPlayerInfo()
	{
		return APIRequestHelper.New(() =>
		{
			PlayerInfo request = new PlayerInfo();
			request.queryData = new ReqData_PlayerInfo();
			return APIUtil.Instance().API_Request(request, (bool isSuccess, RespDataUS_PlayerInfo response) =>
			{
				if (isSuccess)
				{
					playerInfo = response.playerInfo;
				}
			}, null);
		});
	}

	public APIRequestTask RequestUserSoulData()
	{
		return APIRequestHelper.New(() =>
		{
			UserSoulData request = new UserSoulData();
			request.queryData = new ReqData_UserSoulData();
			return APIUtil.Instance().API_Request(request, (bool isSuccess, RespDataUS_GetSoulInfo response) =>
			{
				if (isSuccess)
				{
					userSoulData = response.userSoulData;
				}
			}, null);
		});
	}
}
