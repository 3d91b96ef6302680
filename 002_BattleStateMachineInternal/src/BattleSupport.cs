using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A load queued in the battle's loading: its key and the enumerator that does it, stepped by hand.
/// </summary>
public class InitDataStore
{
	public readonly string key;
	public readonly IEnumerator routine;
	private bool isEnd;

	public InitDataStore(string key, IEnumerator routine)
	{
		this.key = key;
		this.routine = routine;
	}

	/// <summary>Steps the load once; false once it has ended.</summary>
	public bool IsRunningCoroutine()
	{
		if (!isEnd)
		{
			isEnd = !routine.MoveNext();
		}
		return !isEnd;
	}
}

/// <summary>
/// Objects kept by a key; a missing key gives the type's default.
/// </summary>
public class UnityObjectPooler<T>
{
	private readonly Dictionary<string, T> objects = new Dictionary<string, T>();

	public void Add(string key, T value)
	{
		objects[key] = value;
	}

	public T GetObject(string key)
	{
		T value;
		return objects.TryGetValue(key, out value) ? value : default(T);
	}
}

/// <summary>
/// The enemies' models, by prefab and copy.
/// </summary>
public class CharacterParamsPooler
{
	private readonly UnityObjectPooler<CharacterParams> pool = new UnityObjectPooler<CharacterParams>();

	public void Add(string prefabId, string index, CharacterParams characterParams)
	{
		pool.Add(prefabId + "/" + index, characterParams);
	}

	public CharacterParams GetObject(string prefabId, string index)
	{
		return pool.GetObject(prefabId + "/" + index);
	}
}

public static class ResourcesPath
{
	/// <summary>A path under Resources from its parts: "SE", "bt_010", "sound" gives "SE/bt_010/sound".</summary>
	public static string CreatePath(string[] parts)
	{
		return string.Join("/", parts);
	}
}

/// <summary>
/// The pool of the objects that the battle makes over and over.
/// </summary>
public static class BattleObjectPooler
{
	/// <summary>Whether the pool checks its objects; off while the battle loads.</summary>
	public static bool isCheckEnable = true;

	public static void CallInitialize()
	{
		isCheckEnable = true;
	}
}

/// <summary>
/// The clock of the scrolling textures, counted from its reset in real time.
/// </summary>
public static class TextureTimeScrollRealTime
{
	private static float startTime;

	public static float time
	{
		get { return Time.realtimeSinceStartup - startTime; }
	}

	public static void TimeReset()
	{
		startTime = Time.realtimeSinceStartup;
	}
}

public static class BattleDebug
{
	public static void Log(string message)
	{
		if (Property.debugLog)
		{
			Debug.Log(message);
		}
	}
}

/// <summary>
/// A character's data for the result pages.
/// </summary>
public class CharacterDatas
{
	public string prefabId;
}

/// <summary>
/// The page of the leader skill among the battle's results.
/// </summary>
public static class LeaderSkillResult
{
	public static CharacterDatas leaderCharacterData;
}
