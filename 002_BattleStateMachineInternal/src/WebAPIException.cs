using System;

/// <summary>
/// A request that the server refused or could not answer.
/// </summary>
public class WebAPIException : Exception
{
	/// <summary>The HTTP status of the answer; 0 when the server could not be reached.</summary>
	public int responsedStatusCode;

	public string errorCode;

	public WebAPIException(string message, int responsedStatusCode, string errorCode) : base(message)
	{
		this.responsedStatusCode = responsedStatusCode;
		this.errorCode = errorCode;
	}

	/// <summary>
	/// The session is gone (401) or the server is in maintenance (503): the game goes back to its top.
	/// </summary>
	public bool IsBackTopScreenError()
	{
		return responsedStatusCode == 401 || responsedStatusCode == 503;
	}
}
