using UnityEngine;

/// <summary>
/// A whole screen of the UI; GUIManager shows one at a time, by name.
/// </summary>
public class GUIScreen : MonoBehaviour
{
	protected virtual void Awake()
	{
	}

	protected virtual void Update()
	{
	}

	public virtual void ShowGUI()
	{
		gameObject.SetActive(true);
	}

	public virtual void HideGUI()
	{
		gameObject.SetActive(false);
	}

	public virtual void OnDestroy()
	{
	}
}
