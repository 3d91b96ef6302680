using System.Collections.Generic;
using LitJson;

public static class WebAPIJsonParse
{
	/// <summary>
	/// The requests as one JSON array: for each, the API's name and its data.
	/// </summary>
	public static string CreateJsonData(List<APIRequestList.RequestInfo> requestList)
	{
		JsonWriter writer = new JsonWriter();
		writer.WriteArrayStart();
		foreach (APIRequestList.RequestInfo info in requestList)
		{
			writer.WriteObjectStart();
			writer.WritePropertyName("api");
			writer.Write(info.request.GetType().Name);
			writer.WritePropertyName("param");
			JsonMapper.ToJson(info.request.param, writer);
			writer.WriteObjectEnd();
		}
		writer.WriteArrayEnd();
		return writer.ToString();
	}
}
