using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A dialog. Show opens it with the callback that gets the closing button's index; ClosePanel closes it, after its
/// closing time when animated, calls the callback and destroys it.
/// </summary>
public class CMD : MonoBehaviour
{
	private Action<int> onClosed;

	private float animationTime;

	private bool isClosing;

	/// <summary>The index handed to the callback on close: the button chosen.</summary>
	protected int selectButton;

	protected virtual void Awake()
	{
	}

	protected virtual void OnDestroy()
	{
	}

	public virtual void Show(Action<int> f, float sizeX, float sizeY, float aT)
	{
		onClosed = f;
		animationTime = aT;
		ShowDLG();
	}

	public virtual void ClosePanel(bool animation = true)
	{
		if (!isClosing)
		{
			isClosing = true;
			StartCoroutine(Close(animation ? animationTime : 0));
		}
	}

	private IEnumerator Close(float time)
	{
		if (time > 0)
		{
			yield return new WaitForSeconds(time);
		}
		HideDLG();
		if (onClosed != null)
		{
			onClosed(selectButton);
		}
		Destroy(gameObject);
	}

	/// <summary>
	/// The dialog's close button.
	/// </summary>
	private void OnClickedClose()
	{
		ClosePanel(true);
	}

	/// <summary>
	/// Hides the dialog's body, e.g. while its data loads; the dialog keeps running.
	/// </summary>
	public void HideDLG()
	{
		transform.localScale = Vector3.zero;
	}

	public void ShowDLG()
	{
		transform.localScale = Vector3.one;
	}
}
