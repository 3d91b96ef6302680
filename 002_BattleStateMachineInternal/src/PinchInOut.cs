/*
 * Turns a two-finger pinch into a per-frame change in finger distance: positive when the fingers
 * spread, negative when they close.
 */
using UnityEngine;

public class PinchInOut
{
	private float pre_pinchLength;
	private float pinchLength;

	public float Value
	{
		get
		{
			// Reading Value updates the stored state, so read it once per frame; a second read in
			// the same frame returns 0.
			GetPinchLength();
			
			return pinchLength - pre_pinchLength;
		}
	}

	private void GetPinchLength()
	{
		if (2 <= Input.touchCount)
		{
			Touch touch0 = Input.GetTouch(0);
			Touch touch1 = Input.GetTouch(1);
			// On the frame the second finger lands, both lengths are equal, so that frame gives 0.
			if (touch1.phase == TouchPhase.Began)
			{
				pre_pinchLength = pinchLength = Vector2.Distance(touch0.position, touch1.position);
			}
			else
			{
				pre_pinchLength = pinchLength;
				// Example: the distance was 200 and is now 230, so Value returns 30.
				pinchLength = Vector2.Distance(touch0.position, touch1.position);
			}
		}
		else
		{
			// With fewer than two touches both lengths reset to 0.
			pre_pinchLength = pinchLength = 0;
		}
	}
}
