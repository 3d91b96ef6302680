using System;

namespace UnityEngine.UICompornentSkinnerInternal
{
	/// <summary>
	/// One part of a skin: an object that the skin shows or hides.
	/// </summary>
	[Serializable]
	public class UICompornentSkinnerObjectParts
	{
		public GameObject target;
		public bool active = true;

		public UICompornentSkinnerObjectParts Clone()
		{
			return (UICompornentSkinnerObjectParts)MemberwiseClone();
		}

		public void ApplySkin()
		{
			if (target != null)
			{
				target.SetActive(active);
			}
		}
	}
}
