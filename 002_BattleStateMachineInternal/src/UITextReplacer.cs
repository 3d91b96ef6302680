using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Writes its label from a pattern of slots: value chooses the pattern, SetValue fills a slot.
/// </summary>
public class UITextReplacer : MonoBehaviour
{
	[SerializeField]
	private TextReplacer.TextReplacerSlotPattern[] patterns = { new TextReplacer.TextReplacerSlotPattern(new[] { new TextReplacer.TextReplacerSlot(0) }) };

	private readonly Dictionary<int, TextReplacerValue> values = new Dictionary<int, TextReplacerValue>();

	public int value { get; set; }

	public void SetPatterns(TextReplacer.TextReplacerSlotPattern[] patterns)
	{
		this.patterns = patterns;
		Apply();
	}

	public void SetValue(int slot, TextReplacerValue v)
	{
		values[slot] = v;
		Apply();
	}

	public void Apply()
	{
		GetComponent<UILabel>().text = patterns[value].Replace(values);
	}
}
