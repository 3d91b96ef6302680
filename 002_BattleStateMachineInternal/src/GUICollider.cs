using UnityEngine;

/// <summary>
/// A touch target of the UI. GUIMain hands it the touches that begin on its BoxCollider; a tap (released on it,
/// less than TAP_DISTANCE from where it was pressed) calls MethodToInvoke on CallBackClass by name.
/// </summary>
public class GUICollider : MonoBehaviour
{
	public const float TAP_DISTANCE = 40.0f;

	private static bool allColliderDisable = false;

	public bool activeCollider = true;

	public GameObject CallBackClass;

	public string MethodToInvoke;

	private Vector3 originalPos;

	private Vector2 touchBeganPos;

	/// <summary>
	/// True while input is locked (RestrictionInput); every collider then ignores touches.
	/// </summary>
	public static bool IsAllColliderDisable()
	{
		return allColliderDisable;
	}

	public static void SetAllColliderDisable(bool disable)
	{
		allColliderDisable = disable;
	}

	protected virtual void Awake()
	{
	}

	protected virtual void Update()
	{
	}

	public virtual void ShowGUI()
	{
	}

	/// <summary>
	/// The resting position that a scrolling list offsets from.
	/// </summary>
	public void SetOriginalPos(Vector3 pos)
	{
		originalPos = pos;
		transform.localPosition = pos;
	}

	public Vector3 GetOriginalPos()
	{
		return originalPos;
	}

	public virtual void OnTouchBegan(Touch touch, Vector2 pos)
	{
		touchBeganPos = pos;
	}

	public virtual void OnTouchMoved(Touch touch, Vector2 pos)
	{
	}

	/// <param name="flag">The touch was released on this collider.</param>
	public virtual void OnTouchEnded(Touch touch, Vector2 pos, bool flag)
	{
		if (flag && activeCollider && (touchBeganPos - pos).magnitude < TAP_DISTANCE
			&& CallBackClass != null && !string.IsNullOrEmpty(MethodToInvoke))
		{
			CallBackClass.SendMessage(MethodToInvoke);
		}
	}

	/// <summary>
	/// Whether a point of the UI lies on this collider's BoxCollider.
	/// </summary>
	public bool IsHit(Vector2 pos)
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null || !box.enabled)
		{
			return false;
		}
		Vector3 center = transform.position + Vector3.Scale(transform.lossyScale, box.center);
		Vector3 size = Vector3.Scale(transform.lossyScale, box.size);
		return Mathf.Abs(pos.x - center.x) <= size.x / 2 && Mathf.Abs(pos.y - center.y) <= size.y / 2;
	}
}
