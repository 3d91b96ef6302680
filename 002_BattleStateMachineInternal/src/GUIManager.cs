using UnityEngine;

/// <summary>
/// Loads the common UI parts by name and keeps which screen is shown.
/// </summary>
public static class GUIManager
{
	private static GUIScreen currentScreen;

	/// <summary>The name of the screen asked for last.</summary>
	public static string CurrentScreenName { get; private set; }

	/// <summary>
	/// A copy of the prefab at path under Resources, put under parent.
	/// </summary>
	public static GameObject LoadCommonGUI(string path, GameObject parent)
	{
		GameObject go = (GameObject)Object.Instantiate(Resources.Load(path));
		go.transform.SetParent(parent.transform);
		return go;
	}

	/// <summary>
	/// Whether the screen of that name is the one shown.
	/// </summary>
	public static bool IsLoadedGUI(string name)
	{
		return currentScreen != null && currentScreen.name == name;
	}

	/// <summary>
	/// Hides the screen shown and shows the screen of that name: one under the UI root, or else its prefab.
	/// </summary>
	public static void ShowScreen(string name)
	{
		CurrentScreenName = name;
		if (currentScreen != null)
		{
			currentScreen.HideGUI();
		}
		currentScreen = null;
		foreach (GUIScreen screen in GUIMain.GetUIRoot().GetComponentsInChildren<GUIScreen>(true))
		{
			if (screen.name == name)
			{
				currentScreen = screen;
			}
		}
		if (currentScreen == null && Resources.Load(name) != null)
		{
			currentScreen = LoadCommonGUI(name, GUIMain.GetUIRoot().gameObject).GetComponent<GUIScreen>();
			currentScreen.name = name;
		}
		if (currentScreen == null)
		{
			Debug.LogError("Screen " + name + " is not found.");
			return;
		}
		currentScreen.ShowGUI();
	}
}
