using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A vertical list of rows that scrolls by drag inside ListWindowViewRect and runs on after the release. It feeds
/// its scroll speed to its pop-up buttons, and a tap on one jumps to that end of the list. Rows outside the view
/// are turned off; a list with no view rect shows them all.
/// </summary>
public class GUISelectPanelBSUD : GUICollider
{
	private const float INERTIA = 0.9f;

	public bool initLocation;

	/// <summary>Height of the whole list.</summary>
	public float height;

	protected List<GUIListPartBS> partObjs = new List<GUIListPartBS>();

	private float location;
	private float minLocation;
	private float maxLocation;
	private float scrollSpeed;
	private Vector2 startLoc;
	private Vector2 lastLoc;
	private bool isDragging;

	public Rect ListWindowViewRect { get; set; }

	public Vector2 GetStartLoc()
	{
		return startLoc;
	}

	public float GetScrollSpeed()
	{
		return scrollSpeed;
	}

	public override void OnTouchBegan(Touch touch, Vector2 pos)
	{
		base.OnTouchBegan(touch, pos);
		startLoc = pos;
		lastLoc = pos;
		scrollSpeed = 0;
		isDragging = true;
	}

	public override void OnTouchMoved(Touch touch, Vector2 pos)
	{
		base.OnTouchMoved(touch, pos);
		if (isDragging)
		{
			scrollSpeed = pos.y - lastLoc.y;
			lastLoc = pos;
			SetLocation(location + scrollSpeed);
		}
	}

	public override void OnTouchEnded(Touch touch, Vector2 pos, bool flag)
	{
		base.OnTouchEnded(touch, pos, flag);
		isDragging = false;
	}

	protected override void Update()
	{
		base.Update();
		if (!isDragging)
		{
			scrollSpeed *= INERTIA;
			if (Mathf.Abs(scrollSpeed) < 0.01f)
			{
				scrollSpeed = 0;
			}
			SetLocation(location + scrollSpeed);
		}
		foreach (GUIScrollPopUpBtn up in GetComponentsInChildren<GUIScrollPopUpBtn>())
		{
			up.ScrollSpeed = scrollSpeed;
			if (up.isTouchEndedTrg())
			{
				SetLocation(minLocation);
			}
		}
		foreach (GUIScrollPopDwBtn down in GetComponentsInChildren<GUIScrollPopDwBtn>())
		{
			down.ScrollSpeed = scrollSpeed;
			if (down.isTouchEndedTrg())
			{
				SetLocation(maxLocation);
			}
		}
	}

	/// <summary>
	/// The scroll limits for the list's height: its top at the top of the view, or its bottom at the bottom.
	/// The list starts at its top when initLocation is set, or with row index at the top.
	/// </summary>
	public void InitMinMaxLocation(int index = -1)
	{
		minLocation = ListWindowViewRect.yMax - height / 2;
		maxLocation = Mathf.Max(minLocation, ListWindowViewRect.yMin + height / 2);
		if (initLocation)
		{
			location = minLocation;
			initLocation = false;
		}
		if (0 <= index && index < partObjs.Count)
		{
			location = minLocation + (height / 2 - partObjs[index].GetOriginalPos().y - PartHeight(partObjs[index]) / 2);
		}
		SetLocation(location);
	}

	private void SetLocation(float value)
	{
		location = Mathf.Clamp(value, minLocation, maxLocation);
		if (location != value)
		{
			scrollSpeed = 0;
		}
		Rect view = ListWindowViewRect;
		foreach (GUIListPartBS part in partObjs)
		{
			if (part == null)
			{
				continue;
			}
			Vector3 pos = part.GetOriginalPos();
			pos.y += location;
			part.transform.localPosition = pos;
			float half = PartHeight(part) / 2;
			bool inView = view.height == 0 || (pos.y - half < view.yMax && pos.y + half > view.yMin);
			if (part.gameObject.activeSelf != inView)
			{
				part.gameObject.SetActive(inView);
			}
		}
	}

	private static float PartHeight(GUIListPartBS part)
	{
		BoxCollider box = part.GetComponent<BoxCollider>();
		return (box != null) ? box.size.y : 0;
	}
}
