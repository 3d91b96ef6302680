using UnityEngine;

/// <summary>
/// An alert: a title, a text, the close button and, when shown, the retry button.
/// </summary>
public class CMD_Alert : CMD
{
	public const int CLOSE = 0;

	public const int RETRY = 1;

	[SerializeField]
	private UILabel titleLabel;

	[SerializeField]
	private UILabel infoLabel;

	[SerializeField]
	private GameObject retryButton;

	public string Title
	{
		get { return titleLabel.text; }
		set { titleLabel.text = value; }
	}

	public string Info
	{
		get { return infoLabel.text; }
		set { infoLabel.text = value; }
	}

	public void SetRetryButton(bool isShow)
	{
		retryButton.SetActive(isShow);
	}

	private void OnClickedRetry()
	{
		selectButton = RETRY;
		ClosePanel(true);
	}
}
