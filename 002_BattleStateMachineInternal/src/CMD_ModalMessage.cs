using UnityEngine;

/// <summary>
/// A message dialog: a title and a text.
/// </summary>
public class CMD_ModalMessage : CMD
{
	[SerializeField]
	private UILabel titleLabel;

	[SerializeField]
	private UILabel infoLabel;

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
}
