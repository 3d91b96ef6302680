using static GameWebAPI;

/// <summary>
/// The server's last answers that screens read: the present box and the player's monsters and page.
/// </summary>
public class DataMng
{
	private static DataMng instance = new DataMng();

	public RespDataPR_PrizeData RespDataPR_PrizeData;
	public RespDataPR_PrizeReceiveIds RespDataPR_PrizeReceiveIds;
	public RespDataPR_PrizeReceiveHistory RespDataPR_PrizeReceiveHistory;
	public RespDataUS_GetMonsterList RespDataUS_GetMonsterList;
	public RespDataMP_MyPage RespDataMP_MyPage;

	public static DataMng Instance()
	{
		return instance;
	}

	public APIRequestTask RequestUserMonster()
	{
		return APIRequestHelper.New(() =>
		{
			UserMonsterList request = new UserMonsterList();
			request.queryData = new ReqData_UserMonsterList();
			return APIUtil.Instance().API_Request(request, (bool isSuccess, RespDataUS_GetMonsterList response) =>
			{
				if (isSuccess)
				{
					RespDataUS_GetMonsterList = response;
				}
			}, null);
		});
	}

	public APIRequestTask RequestMyPageData()
	{
		return APIRequestHelper.New(() =>
		{
			MyPageData request = new MyPageData();
			request.queryData = new ReqData_MyPageData();
			return APIUtil.Instance().API_Request(request, (bool isSuccess, RespDataMP_MyPage response) =>
			{
				if (isSuccess)
				{
					RespDataMP_MyPage = response;
				}
			}, null);
		});
	}
}
