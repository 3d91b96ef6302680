/*
 * Waits in real time, so the wait still ends when Time.timeScale is zero.
 */
using System.Collections;
using UnityEngine;

namespace UnityExtension
{
	public static class IEnumeratorExtension
	{
		/// <summary>
		/// timeScaleに依存せずに指定秒数待つ
		/// </summary>
		public static IEnumerator WaitForSeconds(float time)
		{
			// A zero or negative time finishes without yielding a frame.
			float wfs = Time.realtimeSinceStartup + time;
			while (Time.realtimeSinceStartup < wfs)
			{
				yield return null;
			}
		}
	}
}
