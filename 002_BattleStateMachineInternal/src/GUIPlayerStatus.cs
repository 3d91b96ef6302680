/*
 * Writes the player's stones and formatted clusters from the user data into the labels of the
 * instance that last ran Awake.
 */
using UnityEngine;

/// <summary>
/// The player's holdings on the face: stones and clusters.
/// </summary>
public class GUIPlayerStatus : MonoBehaviour
{
	private static GUIPlayerStatus instance;

	[SerializeField]
	private UILabel stoneLabel;

	[SerializeField]
	private UILabel tipLabel;

	private void Awake()
	{
		instance = this;
	}

	public static void RefreshParams_S()
	{
		GameWebAPI.RespDataUS_PlayerInfo.Info info = Singleton<UserDataMng>.Instance.playerInfo;
		// Does nothing before that or before player info is loaded.
		if (instance != null && info != null)
		{
			instance.stoneLabel.text = info.stone.ToString();
			instance.tipLabel.text = StringFormat.Cluster(info.tip);
		}
	}
}
