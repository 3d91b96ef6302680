/// <summary>
/// The base types of the web API's requests and responses.
/// </summary>
public class WebAPI
{
	/// <summary>
	/// The data of one request. Each request carries a new uniqueRequestId; requestStatus 0 is a first send.
	/// </summary>
	public class RequestDataBase
	{
		public int uniqueRequestId;
		public int requestStatus;
	}

	public class ResponseData
	{
	}

	/// <summary>
	/// One call of the API: the class's name is the API's name, param its data.
	/// </summary>
	public class RequestParamBase
	{
		public RequestDataBase param;
	}

	public class RequestHeader<TReq, TRes> : RequestParamBase
		where TReq : RequestDataBase, new()
		where TRes : ResponseData, new()
	{
		/// <summary>Sent once more by itself when the server cannot be reached.</summary>
		public bool retry;

		public TReq queryData
		{
			get { return (TReq)param; }
			set { param = value; }
		}
	}
}
