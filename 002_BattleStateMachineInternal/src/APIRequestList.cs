/*
 * Collects several API requests for one batched call: AddRequest stamps each request with a fresh
 * request ID and stores its response handler, JsonSerialize turns the whole list into the body to
 * send, and CallOnRecieved later runs the handler at a response's position in the list.
 */
using System.Collections.Generic;

//複数API一括リクエストのリストを管理するためのクラス
public class APIRequestList {
	public class RequestInfo {
		//1API分のリクエスト
		public WebAPI.RequestParamBase request;
		//レスポンス受け取り後の処理
		public System.Action<string> onRecieved;
	}

	//1API分のリクエストを保持するリスト
	private List<RequestInfo> requestList = new List<RequestInfo>();

	/// <summary>
	/// チェーンするAPIを追加する
	/// addRequestにはレスポンス解析用関数なし
	/// </summary>
	public void AddRequest(WebAPI.RequestParamBase addRequest, System.Action<string> addOnRecieved)
	{
		//uniqueRequestID用処理
		if (addRequest.param == null) {
			addRequest.param = new WebAPI.RequestDataBase ();
		}
		// The ID is read before UpdateRequestID advances it, so consecutive adds get distinct IDs.
		addRequest.param.uniqueRequestId = APIUtil.Instance().GetRequestID();
		APIUtil.Instance().UpdateRequestID ();
		addRequest.param.requestStatus = 0;

		requestList.Add( new RequestInfo(){request=addRequest,onRecieved=addOnRecieved});
	}

	/// <summary>
	/// requestList内のAPI数を返す
	/// </summary>
	public int GetCount()
	{
		return requestList.Count;
	}
    	
	/// <summary>
	/// requestListをjsonにしてサーバー送信するstringを返す
	/// </summary>
	public string JsonSerialize()
	{
		return WebAPIJsonParse.CreateJsonData (requestList);
	}

	/// <summary>
	///  index番目のレスポンス解析関数をレスポンスデータを引数に実行
	/// </summary>
	public void CallOnRecieved( int index , string resData)
	{
		// An index past the end, or a request added without a handler, is ignored.
		if (requestList.Count <= index || requestList[index].onRecieved == null) {
			return;
		}
		requestList[index].onRecieved( resData );
	}

	/// <summary>
	/// requestListを返す
	/// </summary>
	public List<RequestInfo> GetList(){
		return requestList;
	}
}
