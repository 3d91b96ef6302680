namespace Enemy.AI
{
	/// <summary>
	/// One action of an enemy: a skill, for targets whose HP rate lies in a range, chosen by a rule.
	/// </summary>
	public class AIActionClip
	{
		public enum TargetSelectReference
		{
			Hate,
			LowHp,
			HighHp,
		}

		public string useSkillId;
		public float actionRate = 1.0f;
		public float minTargetHpRate = 0.0f;
		public float maxTargetHpRate = 1.0f;
		public TargetSelectReference targetSelectReference;

		public bool IsMachConditionTarget(CharacterStateControl target)
		{
			float hpRate = (float)target.hp / target.maxHp;
			return !target.isDied && minTargetHpRate <= hpRate && hpRate <= maxTargetHpRate;
		}

		public bool IsFindMachConditionTargets(CharacterStateControl[] targets)
		{
			return System.Array.Exists(targets, IsMachConditionTarget);
		}
	}
}
