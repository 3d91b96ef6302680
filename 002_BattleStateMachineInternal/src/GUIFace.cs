using UnityEngine;

/// <summary>
/// The bar at the bottom of the screen; a screen's content begins above its border.
/// </summary>
public class GUIFace : MonoBehaviour
{
	private static GUIFace instance;

	[SerializeField]
	private GameObject borderBottom;

	private void Awake()
	{
		instance = this;
	}

	public static GameObject GetBorderBottom
	{
		get { return (instance != null) ? instance.borderBottom : null; }
	}

	public static float GetBorderPosY()
	{
		return (GetBorderBottom != null) ? GetBorderBottom.transform.position.y : -Screen.height / 2.0f;
	}
}
