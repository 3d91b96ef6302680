using System;
using UnityEngine;

/// <summary>
/// Tells a swipe to the left from one to the right: a drag that goes further than swipeDistance sideways before
/// the release.
/// </summary>
public class SwipeControllerLR : MonoBehaviour
{
	public float swipeDistance = 50f;

	private Action onSwipeLeft;
	private Action onSwipeRight;
	private float dragX;

	public void SetActionSwipe(Action onSwipeLeft, Action onSwipeRight)
	{
		this.onSwipeLeft = onSwipeLeft;
		this.onSwipeRight = onSwipeRight;
	}

	private void OnPress(bool isDown)
	{
		if (isDown)
		{
			dragX = 0;
		}
		else if (dragX <= -swipeDistance)
		{
			onSwipeLeft();
		}
		else if (dragX >= swipeDistance)
		{
			onSwipeRight();
		}
	}

	private void OnDrag(Vector2 delta)
	{
		dragX += delta.x;
	}
}
