using UnityEngine;

/// <summary>
/// The UI root that the screens' anchors resolve against; set again when a screen moves onto another root.
/// </summary>
public static class UIAnchorOverride
{
	public static UIRoot uiRoot { get; private set; }

	public static void SetUIRoot(UIRoot root)
	{
		uiRoot = root;
	}
}

/// <summary>
/// Takes the anchors off the widgets or panels under it once they are laid out, so that showing or hiding them
/// later does not move them again.
/// </summary>
public class UIAnchorRemover : MonoBehaviour
{
	public void RemoveAnchors(bool widgets, bool panels, bool includeInactive)
	{
		foreach (UIRect rect in GetComponentsInChildren<UIRect>(includeInactive))
		{
			if ((rect is UIPanel) ? panels : widgets)
			{
				rect.SetAnchor((Transform)null);
			}
		}
	}
}
