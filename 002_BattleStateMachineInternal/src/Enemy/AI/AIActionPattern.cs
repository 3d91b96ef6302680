namespace Enemy.AI
{
	/// <summary>
	/// The actions an enemy chooses from, each with its weight.
	/// </summary>
	public class AIActionPattern
	{
		public float minHpRange = 0.0f;
		public float maxHpRange = 1.0f;
		public AIActionClip[] aiActionClip;

		public AIActionClip GetRandomActionClip()
		{
			float total = 0;
			foreach (AIActionClip clip in aiActionClip)
			{
				total += clip.actionRate;
			}
			float roll = BattleRandom.Range(0f, total);
			foreach (AIActionClip clip in aiActionClip)
			{
				roll -= clip.actionRate;
				if (roll < 0)
				{
					return clip;
				}
			}
			return aiActionClip[aiActionClip.Length - 1];
		}
	}
}
