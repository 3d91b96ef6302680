using UnityEngine.UICompornentSkinnerInternal;

namespace UnityEngine
{
	/// <summary>
	/// A widget's skins: SetSkins applies the one of that index. Nothing changes while it is locked.
	/// </summary>
	public class UICompornentSkinner : MonoBehaviour
	{
		[SerializeField]
		private UICompornentSkinnerObject[] skins = { new UICompornentSkinnerObject() };

		public bool isLock { get; set; }

		public void SetSkins(int index)
		{
			if (isLock)
			{
				return;
			}
			skins[index].ApplySkins();
		}
	}
}
