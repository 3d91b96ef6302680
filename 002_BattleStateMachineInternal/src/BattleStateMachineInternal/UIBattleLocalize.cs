/*
 * Pushes localized text into battle UI. Each component adds itself to a shared static list on
 * Awake. ApplyLocalize later walks that list and reads the UILocalizeString field named after the
 * component's _index value. It writes that value into a UILabel or UITextReplacer on the same
 * object, chosen by the field's type. Inactive objects up the hierarchy are switched on for the
 * write and switched off again afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

namespace BattleStateMachineInternal
{
	public class UIBattleLocalize : MonoBehaviour
	{
		/// <summary>
		/// Shared by all instances; entries stay here, even after their objects are destroyed,
		/// until ApplyLocalize removes them.
		/// </summary>
		static List<UIBattleLocalize> uiBattleLocalizes = new List<UIBattleLocalize>();

		[SerializeField]
		BattleLocalizeIndex _index;

		void Awake()
		{
			// The Contains check keeps a component from being listed twice, so ApplyLocalize
			// writes to it once per call.
			if(!uiBattleLocalizes.Contains(this))
			{
				uiBattleLocalizes.Add(this);
			}
		}
		
		public static void ApplyLocalize()
		{
			if(uiBattleLocalizes == null)
			{
				return;
			}
			
			// Every destroyed entry is dropped here.
			uiBattleLocalizes.RemoveAll(localizer => localizer == null);
			
			// Field types are matched by their short Name strings; the array type's Name ends in
			// "[]", which keeps it apart from the single pattern type.
			string stringTypeName = typeof(string).Name;
			string textReplacerValueTypeName = typeof(TextReplacerValue).Name;
			string textReplacerSlotPatternArrayTypeName = typeof(TextReplacer.TextReplacerSlotPattern[]).Name;
			string textReplacerSlotPatternTypeName = typeof(TextReplacer.TextReplacerSlotPattern).Name;
			
			foreach(UIBattleLocalize localizer in uiBattleLocalizes)
			{
				if(localizer == null)
				{
					continue;
				}

				//前提条件設定
				//下のテキスト変更処理を行うとき、アクティブが切られてると動かない
				//そのため、今だけアクティブを開けておく。
				var notActiveList = new List<GameObject>();
				GameObject workObject = localizer.gameObject;
				// Walks up the hierarchy, up to the root, and switches on each inactive object. Only
				// objects whose own activeSelf was false are recorded, so only those are switched
				// off again afterwards.
				while(!workObject.activeInHierarchy)
				{
					if(!workObject.activeSelf)
					{
						notActiveList.Add(workObject);
					}
					workObject.SetActive(true);
					if(workObject.transform.parent == null)
					{
						break;
					}
					workObject = workObject.transform.parent.gameObject;
				}

				// The enum member's name must equal a public field name on UILocalizeString, since
				// GetField looks the field up by exactly that string.
				string localizeStringName = localizer._index.ToString();
				var objectField = typeof(UILocalizeString).GetField(localizeStringName);
				string fieldTypeName = objectField.FieldType.Name;
				if(fieldTypeName.Equals(stringTypeName))//stringの場合
				{
					var label = localizer.gameObject.GetComponent<UILabel>();
					if(label != null)
					{
						// GetRawConstantValue reads a const field's value, so string entries are
						// expected to be constants; the other branches read static fields with
						// GetValue(null).
						string value = objectField.GetRawConstantValue() as string;
						label.text = value;
					}
				}
				else if(fieldTypeName.Equals(textReplacerValueTypeName))//TextReplacerValueの場合
				{
					var textReplacer = localizer.gameObject.GetComponent<UITextReplacer>();
					if(textReplacer != null)
					{
						var obj = (TextReplacerValue)objectField.GetValue(null);
						// Writes the value into slot 0 of the replacer.
						textReplacer.SetValue(0, obj);
					}
				}
				else if(fieldTypeName.Equals(textReplacerSlotPatternArrayTypeName))//TextReplacer.TextReplacerSlotPattern[]の場合
				{
					var textReplacer = localizer.gameObject.GetComponent<UITextReplacer>();
					if(textReplacer != null)
					{
						TextReplacer.TextReplacerSlotPattern[] value = objectField.GetValue(null) as TextReplacer.TextReplacerSlotPattern[];
						textReplacer.SetPatterns(value);
					}
				}
				else if(fieldTypeName.Equals(textReplacerSlotPatternTypeName))//TextReplacer.TextReplacerSlotPattern
				{
					var textReplacer = localizer.gameObject.GetComponent<UITextReplacer>();
					if(textReplacer != null)
					{
						var value = objectField.GetValue(null) as TextReplacer.TextReplacerSlotPattern;
						textReplacer.SetPatterns(new [] { value });
					}
				}

				//アクティブの設定を元に戻す
				foreach(var objectItem in notActiveList)
				{
					objectItem.SetActive(false);
				}
			}
		}
	}
}
