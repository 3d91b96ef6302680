namespace UnityExtension
{
	public static class BoolExtension
	{
		/// <summary>Whether every value is the one given.</summary>
		public static bool AllMachValue(bool value, bool[] values)
		{
			return System.Array.TrueForAll(values, v => v == value);
		}
	}

	public static class RandomExtension
	{
		/// <summary>True at the rate given, 0 to 1.</summary>
		public static bool Switch(float rate)
		{
			return BattleRandom.value < rate;
		}
	}
}
