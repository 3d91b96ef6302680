using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LitJson;
using UnityEngine;

/// <summary>
/// Sends the game's requests to its web API as JSON over HTTP, to the server that the ServerSetting resource names,
/// and parses the replies: one JSON array, a reply for each request in order. A refusal comes back as
/// { "error": { "code", "message" } } with an HTTP error status.
/// </summary>
public class APIUtil : MonoBehaviour
{
	public const int TASK_SUCCESS = 1;

	public const int TASK_ERROR = 0;

	/// <summary>
	/// The calls that API_ExecCommon makes, each storing its answer in DataMng.
	/// </summary>
	public enum API_EXEC_TYPE
	{
		PR_LIST,
		PR_RECEIVE,
		PR_RECEIVEHISTORY,
	}

	private int requestID = 1;

	/// <summary>Error dialogs offer only their close button.</summary>
	public bool alertOnlyCloseButton;

	public static APIUtil Instance()
	{
		return Singleton<APIUtil>.Instance;
	}

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public int GetRequestID()
	{
		return requestID;
	}

	public void UpdateRequestID()
	{
		requestID++;
	}

	/// <summary>
	/// Makes a call of the present box and stores its answer in DataMng; callback gets TASK_SUCCESS or TASK_ERROR.
	/// isErrorPopUp shows the error alert, isPopUpOn the loading indicator while the call runs.
	/// </summary>
	public void API_ExecCommon(API_EXEC_TYPE type, WebAPI.RequestDataBase req, Action<int> callback, bool isErrorPopUp = true, bool isPopUpOn = true)
	{
		switch (type)
		{
		case API_EXEC_TYPE.PR_LIST:
			ExecCommon(new GameWebAPI.PR_PrizeData { queryData = (GameWebAPI.PR_Req_PrizeData)req }, r => DataMng.Instance().RespDataPR_PrizeData = r, callback, isErrorPopUp, isPopUpOn);
			break;
		case API_EXEC_TYPE.PR_RECEIVE:
			ExecCommon(new GameWebAPI.PR_PrizeReceiveIds { queryData = (GameWebAPI.PR_Req_PrizeReceiveIds)req }, r => DataMng.Instance().RespDataPR_PrizeReceiveIds = r, callback, isErrorPopUp, isPopUpOn);
			break;
		case API_EXEC_TYPE.PR_RECEIVEHISTORY:
			ExecCommon(new GameWebAPI.PR_PrizeReceiveHistory { queryData = (GameWebAPI.PR_Req_PrizeReceiveHistory)req }, r => DataMng.Instance().RespDataPR_PrizeReceiveHistory = r, callback, isErrorPopUp, isPopUpOn);
			break;
		}
	}

	private void ExecCommon<TReq, TRes>(WebAPI.RequestHeader<TReq, TRes> request, Action<TRes> store, Action<int> callback, bool isErrorPopUp, bool isPopUpOn)
		where TReq : WebAPI.RequestDataBase, new()
		where TRes : WebAPI.ResponseData, new()
	{
		if (isPopUpOn)
		{
			Loading.Display();
		}
		APIRequestTask task = RequestTask(request, store, false);
		if (!isErrorPopUp)
		{
			task.OnError = NoAlert;
		}
		StartCoroutine(task.Start(() => EndExecCommon(callback, TASK_SUCCESS, isPopUpOn), e => EndExecCommon(callback, TASK_ERROR, isPopUpOn)));
	}

	/// <summary>A task that sends the request and, when it succeeds, hands the reply to store.</summary>
	public APIRequestTask RequestTask<TReq, TRes>(WebAPI.RequestHeader<TReq, TRes> request, Action<TRes> store, bool requestRetry = true)
		where TReq : WebAPI.RequestDataBase, new()
		where TRes : WebAPI.ResponseData, new()
	{
		return APIRequestHelper.New(() => API_Request(request, (bool isSuccess, TRes response) =>
		{
			if (isSuccess)
			{
				store(response);
			}
		}, null), requestRetry);
	}

	private static IEnumerator NoAlert(WebAPIException exception)
	{
		yield break;
	}

	private static void EndExecCommon(Action<int> callback, int result, bool isPopUpOn)
	{
		if (isPopUpOn)
		{
			Loading.Invisible();
		}
		callback(result);
	}

	/// <summary>
	/// Sends one request; onResult gets whether it succeeded and the reply. A failure also throws a
	/// WebAPIException, after onException has it.
	/// </summary>
	public IEnumerator API_Request<TReq, TRes>(WebAPI.RequestHeader<TReq, TRes> request, Action<bool, TRes> onResult, Action<WebAPIException> onException)
		where TReq : WebAPI.RequestDataBase, new()
		where TRes : WebAPI.ResponseData, new()
	{
		APIRequestList requestList = new APIRequestList();
		TRes response = null;
		requestList.AddRequest(request, json => response = JsonMapper.ToObject<TRes>(json));
		WebAPIException error = null;
		yield return API_RequestList(requestList, request.retry, e => error = e);
		if (onResult != null)
		{
			onResult(error == null, response);
		}
		if (error != null)
		{
			if (onException != null)
			{
				onException(error);
			}
			throw error;
		}
	}

	/// <summary>
	/// Sends the requests of the list as one request and hands each reply to its own callback; a failure goes to
	/// onError. With retry, a request that cannot reach the server is sent once more.
	/// </summary>
	public IEnumerator API_RequestList(APIRequestList requestList, bool retry, Action<WebAPIException> onError)
	{
		for (int send = 0; ; send++)
		{
			WWW www = new WWW(ServerSetting.Load().ApiURL, Encoding.UTF8.GetBytes(requestList.JsonSerialize()), new Dictionary<string, string> { { "Content-Type", "application/json" } });
			yield return www;
			if (string.IsNullOrEmpty(www.error))
			{
				JsonData replies = JsonMapper.ToObject(www.text);
				for (int i = 0; i < replies.Count; i++)
				{
					requestList.CallOnRecieved(i, replies[i].ToJson());
				}
				yield break;
			}
			int status = 0;
			int.TryParse(www.error.Split(' ')[0], out status);
			if (status == 0 && retry && send == 0)
			{
				continue;
			}
			onError(ToException(www, status));
			yield break;
		}
	}

	private static WebAPIException ToException(WWW www, int status)
	{
		try
		{
			JsonData error = JsonMapper.ToObject(www.text)["error"];
			return new WebAPIException((string)error["message"], status, (string)error["code"]);
		}
		catch (Exception)
		{
			return new WebAPIException(www.error, status, "C-NW01");
		}
	}
}
