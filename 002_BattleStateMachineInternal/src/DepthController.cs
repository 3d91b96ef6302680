using UnityEngine;

/// <summary>
/// Moves the drawing depth of every widget under an object.
/// </summary>
public class DepthController : MonoBehaviour
{
	public void AddWidgetDepth(Transform root, int depth)
	{
		foreach (UIWidget widget in root.GetComponentsInChildren<UIWidget>(true))
		{
			widget.depth += depth;
		}
	}
}
