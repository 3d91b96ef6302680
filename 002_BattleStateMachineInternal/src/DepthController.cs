using UnityEngine;

/// <summary>
/// Moves the drawing depth of every widget under an object.
/// </summary>
public class DepthController : MonoBehaviour
{
	private int depth;

	/// <summary>
	/// Moves the widgets under it so that their depths start from depth, keeping their order.
	/// </summary>
	public void SetWidgetDepth(int depth)
	{
		AddWidgetDepth(transform, depth - this.depth);
		this.depth = depth;
	}

	public void AddWidgetDepth(Transform root, int depth)
	{
		foreach (UIWidget widget in root.GetComponentsInChildren<UIWidget>(true))
		{
			widget.depth += depth;
		}
	}
}
