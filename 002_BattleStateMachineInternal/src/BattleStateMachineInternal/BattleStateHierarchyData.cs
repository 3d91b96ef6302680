using System;
using System.Collections;
using UnityEngine;

namespace BattleStateMachineInternal
{
	/// <summary>
	/// The settings of a battle that its scene holds: the party, the waves, the scene's camera and light, and the
	/// switches of play.
	/// </summary>
	[Serializable]
	public class BattleStateHierarchyData
	{
		public string[] usePlayerCharactersId = new string[0];

		/// <summary>The party leader: an index into usePlayerCharactersId.</summary>
		public int leaderCharacter;

		public BattleWave[] batteWaves = new BattleWave[0];
		public int digiStoneNumber;
		public string areaName = string.Empty;
		public string leaderSkillDescription = string.Empty;
		public InitialIntroductionMessage[] initialIntroductionMessage = new InitialIntroductionMessage[0];
		public bool onAutoPlay;
		public bool on2xSpeedPlay;
		public bool onEnableRandomValue = true;
		public bool onEnableBackKey = true;
		public bool onInstanceStage;
		public bool onApRevivalMax;
		public bool onHitRate100Percent;
		public Camera camera3D;
		public Light sunLight;
		public Behaviour sunLightColorChanger;

		/// <summary>
		/// Checks the settings before the battle loads: each wave marks its bosses, none by default.
		/// </summary>
		public IEnumerator Initialize()
		{
			foreach (BattleWave wave in batteWaves)
			{
				if (wave.enemiesBossFlag == null || wave.enemiesBossFlag.Length != wave.useEnemiesId.Length)
				{
					bool[] flags = new bool[wave.useEnemiesId.Length];
					if (wave.enemiesBossFlag != null)
					{
						Array.Copy(wave.enemiesBossFlag, flags, Math.Min(flags.Length, wave.enemiesBossFlag.Length));
					}
					wave.enemiesBossFlag = flags;
				}
			}
			yield break;
		}

		/// <summary>Releases what the scene's settings hold for the battle: the camera goes back to its start.</summary>
		public void RemoveAllCachedObjects()
		{
			if (camera3D != null)
			{
				camera3D.transform.localPosition = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// One wave of enemies, its music, and the music once its boss appears.
	/// </summary>
	[Serializable]
	public class BattleWave
	{
		public string[] useEnemiesId = new string[0];
		public bool[] enemiesBossFlag;
		public string bgmId = string.Empty;
		public string changedBgmId = string.Empty;
	}

	/// <summary>
	/// A guide's message after a win: who says it and what.
	/// </summary>
	[Serializable]
	public class InitialIntroductionMessage
	{
		public int faceType;
		public string message;
	}
}
