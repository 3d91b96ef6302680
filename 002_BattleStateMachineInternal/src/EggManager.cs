/*
 * Turns an egg ID string into a resource path under the Cutscenes folder. GetEggPath maps the ID
 * to an EggType, maps that type to an egg name, and prefixes the folder. For example, "10002"
 * becomes Blue, then "Egg_Blue", then "Cutscenes/Egg_Blue".
 */
using UnityEngine;
using System.Collections.Generic;

public class EggManager
{
	/// <summary>
	/// たまごのタイプ
	/// </summary>
	public enum EggType
	{
		Red,
		Blue,
		Green,
	}

	/// <summary>
	/// たまごのファイルのあるフォルダ名
	/// </summary>
	private const string rootDirectories = "Cutscenes";

	static Dictionary<string, int> aum;

	/// <summary>
	/// たまごのIDをenumのたまごにして返す
	/// </summary>
	public static EggType StringToEggType(string id)
	{
		switch (id)
		{
			case "10001":
				return EggType.Red;
			case "10002":
				return EggType.Blue;
			case "10003":
				return EggType.Green;
			// Unknown IDs, including null, log an error but still return Red, so GetEggPath always
			// yields the Red path rather than failing.
			default:
				Debug.LogError("Not Found EggType.");
				return EggType.Red;
		}
	}

	/// <summary>
	/// Enumのたまごからタマゴの名前を返す
	/// </summary>
	public static string GetEggId(EggType type)
	{
		string tmp = string.Empty;

		switch (type)
		{
			case EggType.Red:
				tmp = "Egg_Red";
				break;
			case EggType.Blue:
				tmp = "Egg_Blue";
				break;
			case EggType.Green:
				tmp = "Egg_Green";
				break;
			// Only reached by an integer cast to EggType outside Red, Blue and Green; it gets the
			// Red name.
			default:
				tmp = "Egg_Red";
				break;
		}

		return tmp;
	}

	/// <summary>
	/// たまごのIDからたまごのパスを返す
	/// </summary>
	/// <returns>The egg path.</returns>
	/// <param name="eggType">egg id</param>
	public static string GetEggPath(string eggType)
	{
		EggType type = StringToEggType(eggType);
		string id = GetEggId(type);
		return rootDirectories + "/" + id;
	}
}
