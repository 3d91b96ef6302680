using UnityEngine;

/// <summary>
/// The download dialog: a gauge and its percentage.
/// </summary>
public class CMDDataDownload : CMD
{
	[SerializeField]
	private UIProgressBar gauge;

	[SerializeField]
	private UILabel percentLabel;

	private float percent;

	/// <summary>The progress in percent, 0 to 100.</summary>
	public float progress
	{
		get { return percent; }
		set
		{
			percent = value;
			gauge.value = value / 100.0f;
			percentLabel.text = (int)value + "%";
		}
	}
}
