using UnityEngine;

namespace UnityExtension
{
	public static class ComponentExtension
	{
		/// <summary>
		/// The component on the object or under it, inactive objects included.
		/// </summary>
		public static T GetComponentEvenIfDeactive<T>(this Component component) where T : Component
		{
			return component.GetComponentInChildren<T>(true);
		}
	}

	public static class FloatExtension
	{
		/// <summary>
		/// A length of time at the current time scale: halved at double speed. Unchanged while the time is stopped.
		/// </summary>
		public static float GetTimeScaleDivided(this float seconds)
		{
			return (Time.timeScale > 0) ? seconds / Time.timeScale : seconds;
		}
	}
}
