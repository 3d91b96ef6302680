using UnityEngine;

/// <summary>
/// A skinner with an off skin (0) and an on skin (1).
/// </summary>
public class UISkinnerToggle : UICompornentSkinner
{
	public bool value
	{
		set { SetSkins(value ? 1 : 0); }
	}
}
