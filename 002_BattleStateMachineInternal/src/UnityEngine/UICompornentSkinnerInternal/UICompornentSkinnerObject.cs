/*
 * Serializable set of skinner parts that can be copied and applied together; a new object starts
 * with one default part.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace UnityEngine.UICompornentSkinnerInternal
{
	[Serializable]
	public class UICompornentSkinnerObject
	{
		[SerializeField]
		UICompornentSkinnerObjectParts[]			_uiCompornentSkinnerObjectParts = {new UICompornentSkinnerObjectParts()};
		
		public UICompornentSkinnerObject()
		{
		}
		/// <summary>
		/// Builds a new array holding each part's Clone(), in the same order, rather than sharing
		/// the base object's array.
		/// </summary>
		public UICompornentSkinnerObject(UICompornentSkinnerObject baseObject)
		{
			List<UICompornentSkinnerObjectParts> objectPartsList = new List<UICompornentSkinnerObjectParts>();
			foreach(var obj in baseObject._uiCompornentSkinnerObjectParts)
			{
				objectPartsList.Add(obj.Clone());
			}
			
			_uiCompornentSkinnerObjectParts = objectPartsList.ToArray();
		}
		public UICompornentSkinnerObjectParts[] uiCompornentSkinnerObjectParts		{get{return(_uiCompornentSkinnerObjectParts);}}
		
		/// <summary>
		/// Applies the parts in array order.
		/// </summary>
		public void ApplySkins()
		{
			foreach(var skin in _uiCompornentSkinnerObjectParts)
			{
				skin.ApplySkin();
			}
		}
	}
}
