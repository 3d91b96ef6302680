using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines on an object of its own that outlives the scenes, so that no screen's StopAllCoroutines ends them.
/// </summary>
public static class AppCoroutine
{
	private class Host : MonoBehaviour
	{
	}

	private static Host host;

	public static Coroutine Start(IEnumerator routine)
	{
		if (host == null)
		{
			host = new GameObject("AppCoroutine").AddComponent<Host>();
			Object.DontDestroyOnLoad(host.gameObject);
		}
		return host.StartCoroutine(routine);
	}
}
