using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines on an object of its own that outlives the scenes, so that no screen's StopAllCoroutines ends them.
/// </summary>
public static class AppCoroutine
{
	private class Host : MonoBehaviour
	{
		private void Awake()
		{
			DontDestroyOnLoad(gameObject);
		}
	}

	public static Coroutine Start(IEnumerator routine)
	{
		return Singleton<Host>.Instance.StartCoroutine(routine);
	}
}
