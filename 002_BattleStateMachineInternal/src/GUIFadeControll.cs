using UnityEngine;

/// <summary>
/// The black fade over the screen, out to black or in from it, over the time given.
/// </summary>
public static class GUIFadeControll
{
	private static float startTime;
	private static float fadeTime;

	public static bool FadeEnd
	{
		get { return Time.time >= startTime + fadeTime; }
	}

	public static void StartFadeIn(float time = 0.5f)
	{
		startTime = Time.time;
		fadeTime = time;
	}

	public static void StartFadeOut(float time = 0.5f)
	{
		startTime = Time.time;
		fadeTime = time;
	}
}
