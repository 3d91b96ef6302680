/// <summary>
/// The base types of the web API's requests and responses.
/// </summary>
public class WebAPI
{
	public class ResponseData
	{
	}
}
