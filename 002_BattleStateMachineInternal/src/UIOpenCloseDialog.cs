using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Opens and closes a dialog with its tweens: forward to open, in reverse to close.
/// </summary>
public class UIOpenCloseDialog : MonoBehaviour
{
	[SerializeField]
	private UITweener[] tweens = new UITweener[0];

	public bool isPlaying { get; private set; }

	/// <summary>
	/// Puts the tweens at the closed state before the dialog opens.
	/// </summary>
	public IEnumerator InitializeRoutine()
	{
		foreach (UITweener t in tweens)
		{
			t.enabled = false;
			t.tweenFactor = 0;
		}
		yield break;
	}

	public void PlayOpenAnimation()
	{
		StartCoroutine(Play(true, null));
	}

	public void PlayCloseAnimation(Action onFinished)
	{
		StartCoroutine(Play(false, onFinished));
	}

	private IEnumerator Play(bool isOpen, Action onFinished)
	{
		isPlaying = true;
		foreach (UITweener t in tweens)
		{
			if (isOpen)
			{
				t.PlayForward();
			}
			else
			{
				t.PlayReverse();
			}
		}
		while (Array.Exists(tweens, t => t.enabled))
		{
			yield return null;
		}
		if (onFinished != null)
		{
			onFinished();
		}
		isPlaying = false;
	}
}
