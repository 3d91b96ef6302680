using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The root of the UI in the scene: it hands the touches to the GUICollider under them, opens the common dialogs,
/// changes screens behind a black fade and keeps the barrier that blocks input.
/// </summary>
public class GUIMain : MonoBehaviour
{
	private const float DIALOG_ANIMATION_TIME = 0.2f;

	private static GUIMain instance;

	private static bool isBarrierON;

	private GUICollider touchedCollider;

	/// <summary>
	/// The height above the 640 layout that a taller screen adds at the top and at the bottom.
	/// </summary>
	public static float VerticalSpaceSize
	{
		get { return Mathf.Max(0, (Screen.height - 640) / 2.0f); }
	}

	private void Awake()
	{
		instance = this;
	}

	private void OnDestroy()
	{
		instance = null;
		isBarrierON = false;
	}

	/// <summary>
	/// The UI root that stays from scene to scene; null while there is none.
	/// </summary>
	public static UIRoot GetUIRoot()
	{
		return (instance != null) ? instance.GetComponent<UIRoot>() : null;
	}

	public static UICamera GetUICamera()
	{
		return instance.GetComponentInChildren<UICamera>();
	}

	public static bool IsBarrierON()
	{
		return isBarrierON;
	}

	public static void BarrierON()
	{
		isBarrierON = true;
	}

	public static void BarrierOFF()
	{
		isBarrierON = false;
	}

	/// <summary>
	/// Opens the dialog of that name, loaded from CMD/ under Resources; onClosed gets the closing button's index.
	/// </summary>
	public static CMD ShowCommonDialog(Action<int> onClosed, string dialogName)
	{
		GameObject go = GUIManager.LoadCommonGUI("CMD/" + dialogName, instance.gameObject);
		go.name = dialogName;
		CMD cmd = go.GetComponent<CMD>();
		cmd.Show(onClosed, 0, 0, DIALOG_ANIMATION_TIME);
		return cmd;
	}

	/// <summary>
	/// Fades to black, changes to the screen of that name and fades back in.
	/// </summary>
	public static void FadeBlackReqScreen(string screen, Action onFinished = null, float outTime = 0.5f, float inTime = 0.5f)
	{
		instance.StartCoroutine(ChangeScreen(screen, onFinished, outTime, inTime));
	}

	private static IEnumerator ChangeScreen(string screen, Action onFinished, float outTime, float inTime)
	{
		BarrierON();
		GUIFadeControll.StartFadeOut(outTime);
		while (!GUIFadeControll.FadeEnd)
		{
			yield return null;
		}
		GUIManager.ShowScreen(screen);
		GUIFadeControll.StartFadeIn(inTime);
		while (!GUIFadeControll.FadeEnd)
		{
			yield return null;
		}
		BarrierOFF();
		if (onFinished != null)
		{
			onFinished();
		}
	}

	/// <summary>
	/// Hands the first touch to the collider it began on: the nearest one (lowest z) under it.
	/// </summary>
	private void Update()
	{
		if (Input.touchCount == 0)
		{
			return;
		}
		Touch touch = Input.GetTouch(0);
		Vector2 pos = new Vector2(touch.position.x - Screen.width / 2.0f, touch.position.y - Screen.height / 2.0f);
		switch (touch.phase)
		{
		case TouchPhase.Began:
			touchedCollider = (isBarrierON || GUICollider.IsAllColliderDisable()) ? null : HitCollider(pos);
			if (touchedCollider != null)
			{
				touchedCollider.OnTouchBegan(touch, pos);
			}
			break;
		case TouchPhase.Moved:
			if (touchedCollider != null)
			{
				touchedCollider.OnTouchMoved(touch, pos);
			}
			break;
		case TouchPhase.Ended:
		case TouchPhase.Canceled:
			if (touchedCollider != null)
			{
				touchedCollider.OnTouchEnded(touch, pos, touch.phase == TouchPhase.Ended && touchedCollider.IsHit(pos));
			}
			touchedCollider = null;
			break;
		}
	}

	private static GUICollider HitCollider(Vector2 pos)
	{
		GUICollider hit = null;
		foreach (GUICollider collider in FindObjectsOfType<GUICollider>())
		{
			if (collider.IsHit(pos) && (hit == null || collider.transform.position.z < hit.transform.position.z))
			{
				hit = collider;
			}
		}
		return hit;
	}
}
