using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Steps through max frames as it plays: frame k shows the k-th child of its object and hides the others.
/// </summary>
public class TweenTransitionWidget : UITweener
{
	public int max = 1;

	public void Reset(int frame)
	{
		tweenFactor = (float)frame / max;
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		int frame = Mathf.Min(max - 1, (int)(factor * max));
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(i == frame);
		}
	}
}

/// <summary>
/// Watches the tweens on its object and under it; with afterObjectDisable, hides the object once they have all
/// finished.
/// </summary>
public class UITweenController : MonoBehaviour
{
	public bool afterObjectDisable;
	private UITweener[] tweens;

	/// <summary>
	/// Finds the tweens to watch.
	/// </summary>
	public void GetObject()
	{
		tweens = GetComponentsInChildren<UITweener>(true);
		foreach (UITweener t in tweens)
		{
			EventDelegate.Add(t.onFinished, OnTweenFinished);
		}
	}

	private void OnTweenFinished()
	{
		if (afterObjectDisable && !Array.Exists(tweens, t => t.enabled))
		{
			gameObject.SetActive(false);
		}
	}
}

/// <summary>
/// Runs its list when a tween on its object finishes.
/// </summary>
public class UITweenEventSystem : MonoBehaviour
{
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	private void Awake()
	{
		foreach (UITweener t in GetComponents<UITweener>())
		{
			EventDelegate.Add(t.onFinished, Finished);
		}
	}

	private void Finished()
	{
		EventDelegate.Execute(onFinished);
	}
}
