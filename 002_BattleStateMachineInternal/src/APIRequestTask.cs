using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Requests run one after another as one coroutine: its own request, then each task added. A request that fails
/// with a WebAPIException goes to OnError (by default an alert offering a retry when IsRetry); it is sent again
/// when the retry button was chosen, else the task stops there and calls onFailed.
/// </summary>
public class APIRequestTask
{
	private readonly Func<IEnumerator> request;

	private readonly List<APIRequestTask> tasks = new List<APIRequestTask>();

	/// <summary>Stop the chain at the first request that fails.</summary>
	private readonly bool stopOnError;

	public bool IsRetry { get; set; }

	public bool selectedRetryButton;

	public Func<WebAPIException, IEnumerator> OnError;

	public APIRequestTask(bool stopOnError)
	{
		this.stopOnError = stopOnError;
	}

	public APIRequestTask(Func<IEnumerator> request, bool stopOnError) : this(stopOnError)
	{
		this.request = request;
	}

	public APIRequestTask Add(APIRequestTask task, bool requestRetry = true)
	{
		task.IsRetry = requestRetry;
		tasks.Add(task);
		return this;
	}

	public IEnumerator Start(Action onSuccess, Action<Exception> onFailed)
	{
		bool isSuccess = true;
		List<APIRequestTask> all = new List<APIRequestTask> { this };
		all.AddRange(tasks);
		foreach (APIRequestTask task in all)
		{
			WebAPIException error = null;
			if (task.request != null)
			{
				yield return task.Run(e => error = e);
			}
			else if (task != this)
			{
				yield return task.Start(null, e => error = (WebAPIException)e);
			}
			if (error != null)
			{
				isSuccess = false;
				if (onFailed != null)
				{
					onFailed(error);
				}
				if (stopOnError)
				{
					yield break;
				}
			}
		}
		if (isSuccess && onSuccess != null)
		{
			onSuccess();
		}
	}

	/// <summary>
	/// Sends the request until it succeeds or the error handler does not ask for a retry.
	/// </summary>
	private IEnumerator Run(Action<WebAPIException> onFailed)
	{
		while (true)
		{
			WebAPIException error = null;
			yield return Catch(request(), e => error = e);
			if (error == null)
			{
				yield break;
			}
			selectedRetryButton = false;
			yield return (OnError != null) ? OnError(error) : Alert(error);
			if (!selectedRetryButton)
			{
				onFailed(error);
				yield break;
			}
		}
	}

	private IEnumerator Alert(WebAPIException error)
	{
		APIAlert alert = new APIAlert();
		alert.NetworkAPIError(error, IsRetry);
		while (alert.IsOpen())
		{
			yield return null;
		}
		selectedRetryButton = alert.SelectedRetryButton;
	}

	/// <summary>
	/// Steps the request, handing a WebAPIException it throws to onError.
	/// </summary>
	private static IEnumerator Catch(IEnumerator routine, Action<WebAPIException> onError)
	{
		while (true)
		{
			try
			{
				if (!routine.MoveNext())
				{
					yield break;
				}
			}
			catch (WebAPIException e)
			{
				onError(e);
				yield break;
			}
			yield return routine.Current;
		}
	}
}
