using System;

namespace Enemy.AI
{
	/// <summary>
	/// An enemy's behaviour: the action patterns it goes through round by round, each for a range of its HP.
	/// </summary>
	public class EnemyAIPattern
	{
		public AIActionPattern[] aiActionPattern;

		/// <summary>
		/// Of the patterns whose HP range holds the character's HP (all, when none does), the one for the round:
		/// round 0 the first, round 1 the next, and round by round around again.
		/// </summary>
		public AIActionPattern GetCurrentActionPattern(CharacterStateControl characterStateControl, int roundIndex)
		{
			float hpRate = (float)characterStateControl.hp / characterStateControl.maxHp;
			AIActionPattern[] patterns = Array.FindAll(aiActionPattern, p => p.minHpRange <= hpRate && hpRate <= p.maxHpRange);
			if (patterns.Length == 0)
			{
				patterns = aiActionPattern;
			}
			return patterns[Math.Max(0, roundIndex) % patterns.Length];
		}
	}
}
