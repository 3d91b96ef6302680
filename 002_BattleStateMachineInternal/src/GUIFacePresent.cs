using UnityEngine;

/// <summary>
/// The present button of the face, with a badge of the presents not yet received.
/// </summary>
public class GUIFacePresent : MonoBehaviour
{
	[SerializeField]
	private GameObject badge;

	[SerializeField]
	private UILabel badgeLabel;

	private void Awake()
	{
		ClassSingleton<FacePresentAccessor>.Instance.facePresent = this;
	}

	/// <summary>
	/// Shows the count of presents from the last page data, and nothing else of the button.
	/// </summary>
	public void SetBadgeOnly()
	{
		int count = (DataMng.Instance().RespDataMP_MyPage != null) ? DataMng.Instance().RespDataMP_MyPage.prizeNum : 0;
		badge.SetActive(count > 0);
		badgeLabel.text = count.ToString();
	}
}
