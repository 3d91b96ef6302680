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
		return APIUtil.Instance().RequestTask(new UserMonsterList { queryData = new ReqData_UserMonsterList() }, response => RespDataUS_GetMonsterList = response);
	}

	public APIRequestTask RequestMyPageData()
	{
		return APIUtil.Instance().RequestTask(new MyPageData { queryData = new ReqData_MyPageData() }, response => RespDataMP_MyPage = response);
	}
}
