using UnityEngine;

/// <summary>
/// A gauge between a minimum and a maximum, shown on its progress bar and, as a number, on its label.
/// </summary>
public class UIGaugeManager : MonoBehaviour
{
	[SerializeField]
	private UIProgressBar bar;

	[SerializeField]
	private UILabel label;

	private int min;
	private int max;
	private int value;

	public void SetMin(int min)
	{
		this.min = min;
		Reset();
	}

	public void SetMax(int max)
	{
		this.max = max;
		Reset();
	}

	public void SetValue(int value)
	{
		this.value = value;
		Reset();
	}

	/// <summary>
	/// Shows the gauge at its value.
	/// </summary>
	public void Reset()
	{
		if (bar != null)
		{
			bar.value = Mathf.InverseLerp(min, max, value);
		}
		if (label != null)
		{
			label.text = value.ToString();
		}
	}
}
