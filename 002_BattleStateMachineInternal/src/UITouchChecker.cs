using UnityEngine;

/// <summary>
/// Tells whether a touch of its UI camera is on its object.
/// </summary>
public class UITouchChecker : MonoBehaviour
{
	public UICamera uiCamera { get; set; }

	public bool isClicked { get; private set; }

	private void OnPress(bool isDown)
	{
		isClicked = isDown;
	}
}
