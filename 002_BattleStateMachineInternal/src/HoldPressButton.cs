using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A button that tells a tap from a hold: onClick on a release before holdWaitSecond, onHoldWaitPress once the
/// press has lasted that long, onDisengagePress on every release.
/// </summary>
public class HoldPressButton : MonoBehaviour
{
	public float holdWaitSecond = 0.5f;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public List<EventDelegate> onHoldWaitPress = new List<EventDelegate>();
	public List<EventDelegate> onDisengagePress = new List<EventDelegate>();

	private bool isPressed;
	private bool isHeld;
	private float pressedTime;

	/// <summary>
	/// The press and the release that the UI camera sends to the object under the touch.
	/// </summary>
	private void OnPress(bool isDown)
	{
		if (isDown)
		{
			isPressed = true;
			isHeld = false;
			pressedTime = Time.realtimeSinceStartup;
			return;
		}
		isPressed = false;
		if (!isHeld)
		{
			EventDelegate.Execute(onClick);
		}
		EventDelegate.Execute(onDisengagePress);
	}

	private void Update()
	{
		if (isPressed && !isHeld && Time.realtimeSinceStartup - pressedTime >= holdWaitSecond)
		{
			isHeld = true;
			EventDelegate.Execute(onHoldWaitPress);
		}
	}
}
