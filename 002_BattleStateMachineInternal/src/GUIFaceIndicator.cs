using UnityEngine;

/// <summary>
/// The bar at the top of the screen, with the return button; a screen's content ends below its border.
/// </summary>
public class GUIFaceIndicator : MonoBehaviour
{
	private static GUIFaceIndicator instance;

	[SerializeField]
	private GameObject borderTop;

	[SerializeField]
	private GameObject returnButton;

	private void Awake()
	{
		instance = this;
	}

	public static GameObject GetBorderTop
	{
		get { return (instance != null) ? instance.borderTop : null; }
	}

	public static float GetBorderPosY()
	{
		return (GetBorderTop != null) ? GetBorderTop.transform.position.y : Screen.height / 2.0f;
	}

	public static void ShowReturnButton()
	{
		if (instance != null && instance.returnButton != null)
		{
			instance.returnButton.SetActive(true);
		}
	}
}
