/*
 * Upper-edge counterpart of GUIScrollPopDwBtn. It fades in while ScrollSpeed is above 0.1 and sits
 * just below the top of the parent's view rect. Update steps alpha by 0.1 per frame, hides the
 * object 4000 units back in z at alpha 0, and pins its y every frame. Touches go to the parent
 * GUISelectPanelBSUD first, and a short tap is reported once through isTouchEndedTrg.
 */
using UnityEngine;

/// <summary>
/// 上側でスクロールしたら飛び出してくるボタンの挙動
/// </summary>
public class GUIScrollPopUpBtn : GUICollider
{



	UISprite ngSprite;

	protected GUISelectPanelBSUD parent;

	Color color = new Color(1, 1, 1, 0);
	/// <summary>
	/// Positive threshold: the button appears while the list scrolls with speed above 0.1.
	/// </summary>
	float activeThreshold = 0.1f;
	float alphaSpeed = 0.1f;

	float scrollSpeed;

	public float ScrollSpeed
	{
		get { return scrollSpeed; }
		set { scrollSpeed = value; }
	}

	bool isActive;
	/// <summary>
	/// A tap counts only if fewer than 10 move events happened after the touch began.
	/// </summary>
	int touchEndCancelCt = 10;
	int parentMoveCancelCt = 8000000;
	float alpha;

	float z_hide = 4000.0f;
	float zLocal;


	int touchCt;
	bool touchEndedTrg;


	/// <summary>
	/// Read-and-clear flag; it returns false while the button is not fully shown.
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
		// The button starts hidden behind the view in z.
		Util.SetLocalZ(transform, zLocal + z_hide);
		parent = gameObject.transform.parent.gameObject.GetComponent<GUISelectPanelBSUD>();
        border = GUIFaceIndicator.GetBorderTop;
		if (border != null)
		{
			borderCollider = border.GetComponent<BoxCollider>();
			if (borderCollider != null)
			{
				// myCollider is fetched only when the top border and its BoxCollider exist, and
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

		// Example: a view rect yMax of 200 and a collider height of 60 give 200 - 30 - 8 = 162.
		y_position = parent.ListWindowViewRect.yMax - (myCollider.size.y / 2);
		y_position -= 8.0f;
	}

	protected override void Update()
	{
		if(!bIsShowed)
		{
			ShowGUI();
			bIsShowed = true;
		}

		base.Update();

		// While a touch is held, alpha and isActive do not change.
		if (!touch_begin)
		{
			if (scrollSpeed > activeThreshold)
			{
				if (alpha < 1)
				{
					alpha += alphaSpeed;
				}

				// isActive turns true only when alpha reaches 1, about ten frames after fading
				// starts.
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



		// At alpha 0 the button is moved back by z_hide so it stays out of view.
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

		Util.SetY(transform, y_position);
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
			// The parent receives every began touch that passes the collider checks, even while
			// this button is inactive.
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
			// parent's scroll speed is below touch_v.y and under the move cap.
			if (parent.GetScrollSpeed() < touch_v.y && touchCt < parentMoveCancelCt)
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
			// A completed touch with fewer than touchEndCancelCt moves sets the tap trigger.
			if (touchCt < touchEndCancelCt)
			{
				touchEndedTrg = true;
			}
		}

		base.OnTouchEnded(touch, pos, flag);

		// touch_begin is cleared only when an active touch ends.
		touch_begin = false;
	}



}
