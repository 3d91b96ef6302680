/*
 * Gives battle code one shared static generator, made unseeded on first use or replaced when seed
 * is set.
 */
using System.Xml.Serialization;
using UnityEngine;
using System;


	public class BattleRandom
	{
		private static System.Random instance;


		public static int _seed;

		public BattleRandom()
		{
		}
		private static System.Random Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new System.Random();
				}
				return instance;
			}
		}
		public static float value
		{
			get
			{
				return BattleRandom.Range(0f, 1f);
			}
		}
		public static int seed
		{
			set
			{
				_seed=value;
				// Equal seeds therefore replay equal sequences of draws.
				instance = new System.Random(value);
			}
		}
		public static int Range(int min, int max)
		{
			// max is exclusive: Range(1, 4) gives 1, 2 or 3.
			return BattleRandom.Instance.Next(min, max);
		}
		public static float Range(float min, float max)
		{
			return (float)(BattleRandom.Instance.NextDouble() * ((double)max - min) + min);
		}
	}
