using UnityEngine;

/// <summary>
/// The game's web API: its request and response types, nested.
/// </summary>
public partial class GameWebAPI : MonoBehaviour
{
	public class RespDataCP_Campaign
	{
		public enum CampaignType
		{
			Invalid,
			QuestExpUp,
			QuestCipUp,
			QuestMatUp,
			QuestRrDrpUp,
			QuestFriUp,
			QuestStmDown,
			QuestExpUpMul,
			QuestCipUpMul,
			QuestMatUpMul,
			QuestRrDrpUpMul,
			QuestFriUpMul,
			QuestStmDownMul,
			TrainExpUp,
			TrainCostDown,
			MeatExpUp,
			MeatHrvUp,
		}
	}
}
