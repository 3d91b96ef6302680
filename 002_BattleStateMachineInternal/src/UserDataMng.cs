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
		return APIUtil.Instance().RequestTask(new PlayerInfo { queryData = new ReqData_PlayerInfo() }, response => playerInfo = response.playerInfo);
	}

	public APIRequestTask RequestUserSoulData()
	{
		return APIUtil.Instance().RequestTask(new UserSoulData { queryData = new ReqData_UserSoulData() }, response => userSoulData = response.userSoulData);
	}
}
