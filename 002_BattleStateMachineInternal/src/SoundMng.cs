using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's sound: the music playing, its fade-out, the sounds preloaded for a scene and the sound effects played.
/// </summary>
public class SoundMng : MonoBehaviour
{
	private static SoundMng instance;

	private readonly Dictionary<string, UnityEngine.Object> preloadAudio = new Dictionary<string, UnityEngine.Object>();

	public float VolumeBGM { get; set; }

	public float VolumeSE { get; set; }

	/// <summary>The music playing; null for none.</summary>
	public string playingBGM { get; private set; }

	/// <summary>The sound effects played, the last one last.</summary>
	public readonly List<string> playedSE = new List<string>();

	public bool IsPlayingBGM
	{
		get { return playingBGM != null; }
	}

	public static SoundMng Instance()
	{
		return instance;
	}

	private void Awake()
	{
		instance = this;
	}

	private void OnDestroy()
	{
		instance = null;
	}

	public void Initialize()
	{
		VolumeBGM = 1.0f;
		VolumeSE = 1.0f;
	}

	public void PreLoadAudio(string path, string id)
	{
		preloadAudio[id] = Resources.Load(path);
	}

	public void PlayBGM(string id)
	{
		playingBGM = id;
	}

	/// <summary>Fades the music out over the time given, then calls onEnd.</summary>
	public void StopBGM(float fadeTime, Action<int> onEnd)
	{
		StartCoroutine(FadeOutBGM(fadeTime, onEnd));
	}

	private IEnumerator FadeOutBGM(float fadeTime, Action<int> onEnd)
	{
		yield return new WaitForSeconds(fadeTime);
		playingBGM = null;
		if (onEnd != null)
		{
			onEnd(0);
		}
	}

	public void PlaySE(string id)
	{
		playedSE.Add(id);
	}

	/// <summary>Lets go of the sounds loaded for the scene.</summary>
	public void ReleaseAudio()
	{
		preloadAudio.Clear();
	}
}

/// <summary>
/// The sounds of the UI.
/// </summary>
public static class SoundPlayer
{
	public static void PlayMenuOpen()
	{
		Play("SEInternal/Common/se_menu_open");
	}

	public static void PlayButtonSelect()
	{
		Play("SEInternal/Common/se_button_select");
	}

	public static void PlayButtonEnter()
	{
		Play("SEInternal/Common/se_button_enter");
	}

	private static void Play(string id)
	{
		if (SoundMng.Instance() != null)
		{
			SoundMng.Instance().PlaySE(id);
		}
	}
}
