/// <summary>
/// リクエストタスクを作成するヘルパー
/// </summary>
public sealed class APIRequestHelper
{
	/// <summary>
	/// Each factory passes true to the task constructor and sets IsRetry, which defaults to true.
	/// </summary>
	public static APIRequestTask NewTask( bool requestRetry = true )
	{
		return new APIRequestTask( true ){ IsRetry = requestRetry };
	}
	
	public static APIRequestTask New( System.Func<System.Collections.IEnumerator> request, bool requestRetry = true )
	{
		return new APIRequestTask( request, true ){ IsRetry = requestRetry };
	}
	
	public static APIRequestTask New( APIRequestTask task, bool requestRetry = true )
	{
		// The given task itself is changed and returned, not a new one.
		task.IsRetry = requestRetry;
		return task;
	}
}
