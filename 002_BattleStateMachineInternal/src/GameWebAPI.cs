using UnityEngine;

/// <summary>
/// The game's web API: its request and response types, nested, and a component to run its coroutines on.
/// </summary>
public partial class GameWebAPI : MonoBehaviour
{
	public static GameWebAPI Instance()
	{
		return Singleton<GameWebAPI>.Instance;
	}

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
