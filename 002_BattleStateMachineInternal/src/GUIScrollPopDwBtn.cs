/*
 * Button on the lower edge of a scrolling list. It fades in while ScrollSpeed is below -0.1 and
 * fades out otherwise, and it only accepts taps once fully opaque. Update steps alpha by 0.1 per
 * frame, pushes the object 4000 units back in z when it is invisible, and places it at the bottom
 * of the parent's view rect. Touches go first to the parent GUISelectPanelBSUD so the list keeps
 * scrolling. isTouchEndedTrg reports a short tap once and then clears it.
 */
using UnityEngine;

/// <summary>
/// 下側スクロールで飛び出すボタンベヒービア
/// </summary>
public class GUIScrollPopDwBtn : GUICollider
{
	UISprite ngSprite;

	/// <summary>
	/// Found on the parent transform in Awake; ShowGUI needs it to be non-null.
	/// </summary>
	protected GUISelectPanelBSUD parent;

	Color color = new Color(1, 1, 1, 0);
	float activeThreshold = -0.1f;
	float alphaSpeed = 0.1f;

	/// <summary>
	/// Written only through ScrollSpeed by other code; Update reads it every frame to decide the
	/// fade direction.
	/// </summary>
	float scrollSpeed;

	public float ScrollSpeed
	{
		get { return scrollSpeed; }
		set { scrollSpeed = value; }
	}

	bool isActive;
	/// <summary>
	/// A tap counts only if fewer than 10 move events happened since the touch began.
	/// </summary>
	int touchEndCancelCt = 10;
	/// <summary>
	/// Moves are forwarded to the parent while touchCt stays below this cap.
	/// </summary>
	int parentMoveCancelCt = 8000000;
	float alpha;

	float z_hide = 4000.0f;
	float zLocal;

	int touchCt;
	bool touchEndedTrg;

	/// <summary>
	/// Read-and-clear: the flag is reset even when the button is inactive, and then false is
	/// returned.
	/// </summary>
	public bool isTouchEndedTrg()
	{

		bool b = touchEndedTrg;
		touchEndedTrg = false;
		if (isActive)
		{
			return b;
		}
		else
		{
			return false;
		}
	}

	bool touch_begin;

	public bool isTouchMoving()
	{
		if (isActive)
		{
			return touch_begin;
		}
		return false;
	}

	protected override void Awake()
	{
		base.Awake();



		ngSprite = gameObject.GetComponent<UISprite>();
		if (ngSprite != null)
		{
			ngSprite.color = color;
		}

		zLocal = transform.localPosition.z;
		// The button starts pushed back in z, so it is out of view until it fades in.
		Util.SetLocalZ(transform, zLocal + z_hide);
		parent = gameObject.transform.parent.gameObject.GetComponent<GUISelectPanelBSUD>();
		border = GUIFace.GetBorderBottom;
		if (border != null)
		{
			borderCollider = border.GetComponent<BoxCollider>();
			if (borderCollider != null)
			{
				// myCollider is fetched only when the bottom border and its BoxCollider exist, and
				// ShowGUI reads its size.
				myCollider = gameObject.GetComponent<BoxCollider>();
			}
		}
		bIsShowed = false;
	}


	float y_position;
	GameObject border;
	BoxCollider borderCollider;
	BoxCollider myCollider;

	bool bIsShowed;


	public override void ShowGUI()
	{
		base.ShowGUI();

		// Example: a view rect yMin of -180 and a collider height of 60 give -180 + 30 + 8 = -142.
		y_position = parent.ListWindowViewRect.yMin + (myCollider.size.y / 2);
		y_position += 8.0f;
	}


	protected override void Update()
	{
		// ShowGUI runs once, on the first Update.
		if (!bIsShowed)
		{
			ShowGUI();
			bIsShowed = true;
		}

		base.Update();

		// The fade state is frozen while a touch is held, so a pressed button keeps its state.
		if (!touch_begin)
		{
			if (scrollSpeed < activeThreshold)
			{
				// From alpha 0, about ten frames reach 1; only then does isActive become true.
				if (alpha < 1)
				{
					alpha += alphaSpeed;
				}

				if (alpha >= 1)
				{
					isActive = true;
					alpha = 1;
				}
			}
			else
			{
				isActive = false;

				if (alpha > 0)
				{
					alpha -= alphaSpeed;
				}

				if (alpha <= 0)
				{
					alpha = 0;
				}

			}
		}



		if (alpha > 0)
		{
			Util.SetLocalZ(transform, zLocal);
		}
		else
		{
			Util.SetLocalZ(transform, zLocal + z_hide);
		}

		color.a = alpha;
		if (ngSprite != null)
		{
			ngSprite.color = color;
		}

		if (GUIManager.IsLoadedGUI("UIDeckEditor"))
		{
			// While the UIDeckEditor GUI is loaded, the button sits at a fixed y of -160 instead.
			Util.SetY(transform, -160f);
		}
		else 
		{
			Util.SetY(transform, y_position);
		}

	}

	public override void OnTouchBegan(Touch touch, Vector2 pos)
	{

		if (IsAllColliderDisable())
		{
			return;
		}

		if (!activeCollider)
		{
			return;
		}

		if (parent != null)
		{
			// The parent gets the touch even when the button is inactive, so scrolling starts
			// normally.
			parent.OnTouchBegan(touch, pos);
		}

		if (!isActive)
		{
			return;
		}


		touchCt = 0;
		touch_begin = true;
		base.OnTouchBegan(touch, pos);


	}

	public override void OnTouchMoved(Touch touch, Vector2 pos)
	{

		if (IsAllColliderDisable())
		{
			return;
		}

		if (!activeCollider)
		{
			return;
		}


		if (parent != null)
		{
			Vector2 touch_v = parent.GetStartLoc() - pos;
			// touch_v is the start minus the current position; the move is forwarded while the
			// parent's scroll speed is above touch_v.y and the move cap is not reached.
			if (parent.GetScrollSpeed() > touch_v.y && touchCt < parentMoveCancelCt)
			{

				parent.OnTouchMoved(touch, pos);
			}
		}

		if (!isActive)
		{
			return;
		}

		if (!touch_begin)
		{
			return;
		}

		touchCt++;

		base.OnTouchMoved(touch, pos);

	}


	public override void OnTouchEnded(Touch touch, Vector2 pos, bool flag)
	{
		if (IsAllColliderDisable())
		{
			return;
		}

		if (!activeCollider)
		{
			return;
		}




		if (parent != null)
		{
			parent.OnTouchEnded(touch, pos, flag);
		}

		if (!isActive)
		{
			return;
		}

		if (flag)
		{

			// Only a completed touch (flag) with fewer than touchEndCancelCt moves raises the tap
			// trigger.
			if (touchCt < touchEndCancelCt)
			{
				touchEndedTrg = true;
			}
		}

		base.OnTouchEnded(touch, pos, flag);

		touch_begin = false;
	}
}
