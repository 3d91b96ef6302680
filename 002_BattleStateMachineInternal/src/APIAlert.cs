using UnityEngine;

/// <summary>
/// The alert for a request that failed: open until the player closes it, and whether the retry was chosen.
/// </summary>
public class APIAlert
{
	private bool isOpen;

	public bool SelectedRetryButton { get; private set; }

	public bool IsOpen()
	{
		return isOpen;
	}

	public void NetworkAPIError(WebAPIException exception, bool isDisplayRetryButton)
	{
		Open(exception, isDisplayRetryButton, index => SelectedRetryButton = (index == CMD_Alert.RETRY));
	}

	/// <summary>
	/// An error that sends the game back to its top: closing the alert restarts from the first scene.
	/// </summary>
	public void NetworkAPIException(WebAPIException exception)
	{
		Open(exception, false, index => Application.LoadLevel(0));
	}

	private void Open(WebAPIException exception, bool isDisplayRetryButton, System.Action<int> onClosed)
	{
		isOpen = true;
		CMD_Alert alert = AlertManager.ShowAlertDialog(index =>
		{
			isOpen = false;
			onClosed(index);
		}, exception.errorCode);
		alert.Info = exception.Message;
		alert.SetRetryButton(isDisplayRetryButton);
	}
}
