/*
 * Loads the pages of one help type from Resources into a shared array, and releases that array.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleStateMachineInternal.HelpImage
{
	public enum BattleHelpImageType
	{
		Normal,
	}

	/// <summary>
	/// The help dialog's pages: Resources/Battle/Help/(type)/0, 1, 2… up to the first number missing.
	/// </summary>
	public static class BattleHelpImages
	{
		/// <summary>
		/// Null before Initialize and after UnloadInstance.
		/// </summary>
		public static Texture[] images { get; private set; }

		public static void Initialize(BattleHelpImageType type)
		{
			List<Texture> pages = new List<Texture>();
			Texture page;
			// Stops at the first missing number: with pages 0, 1 and 3, only two load.
			while ((page = Resources.Load("Battle/Help/" + type + "/" + pages.Count) as Texture) != null)
			{
				pages.Add(page);
			}
			images = pages.ToArray();
		}

		public static void UnloadInstance()
		{
			images = null;
		}
	}
}
