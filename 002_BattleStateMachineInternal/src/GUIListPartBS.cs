using UnityEngine;

/// <summary>
/// One row of a GUISelectPanelBSUD list: its touches also go to the list, so a drag on a row scrolls the list.
/// </summary>
public class GUIListPartBS : GUICollider
{
	protected Vector2 beganPostion;

	protected override void Awake()
	{
		base.Awake();
		foreach (Transform child in transform)
		{
			InitChild(child);
		}
	}

	/// <summary>
	/// Called in Awake for each child of the row.
	/// </summary>
	protected virtual void InitChild(Transform tran)
	{
	}

	private GUISelectPanelBSUD Panel
	{
		get { return (transform.parent != null) ? transform.parent.GetComponent<GUISelectPanelBSUD>() : null; }
	}

	public override void OnTouchBegan(Touch touch, Vector2 pos)
	{
		beganPostion = pos;
		base.OnTouchBegan(touch, pos);
		if (Panel != null)
		{
			Panel.OnTouchBegan(touch, pos);
		}
	}

	public override void OnTouchMoved(Touch touch, Vector2 pos)
	{
		base.OnTouchMoved(touch, pos);
		if (Panel != null)
		{
			Panel.OnTouchMoved(touch, pos);
		}
	}

	public override void OnTouchEnded(Touch touch, Vector2 pos, bool flag)
	{
		if (Panel != null)
		{
			Panel.OnTouchEnded(touch, pos, flag);
		}
		base.OnTouchEnded(touch, pos, flag);
	}

	protected virtual void OnDestroy()
	{
	}
}
