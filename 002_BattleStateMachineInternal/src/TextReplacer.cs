using System.Collections.Generic;

/// <summary>
/// Text built from a pattern of slots: fixed text, or the value of a numbered slot.
/// </summary>
public class TextReplacer
{
	public class TextReplacerSlot
	{
		private readonly string text;
		private readonly int index = -1;
		private readonly int digits;

		/// <summary>The value of slot index.</summary>
		public TextReplacerSlot(int index)
		{
			this.index = index;
		}

		/// <summary>The value of slot index, a number padded with zeros to the digits given.</summary>
		public TextReplacerSlot(int index, int digits)
		{
			this.index = index;
			this.digits = digits;
		}

		/// <summary>Fixed text.</summary>
		public TextReplacerSlot(string text)
		{
			this.text = text;
		}

		/// <summary>The slot's text: its fixed text, or its value (empty while the slot has none).</summary>
		internal string GetText(Dictionary<int, TextReplacerValue> values)
		{
			if (index < 0)
			{
				return text;
			}
			TextReplacerValue value;
			return values.TryGetValue(index, out value) ? value.ToString(digits) : string.Empty;
		}
	}

	public class TextReplacerSlotPattern
	{
		private readonly TextReplacerSlot[] slots;

		public TextReplacerSlotPattern(TextReplacerSlot[] slots)
		{
			this.slots = slots;
		}

		/// <summary>Fixed texts only.</summary>
		public TextReplacerSlotPattern(string[] texts)
		{
			this.slots = System.Array.ConvertAll(texts, t => new TextReplacerSlot(t));
		}

		/// <summary>The pattern's text with the slots filled from values.</summary>
		internal string Replace(Dictionary<int, TextReplacerValue> values)
		{
			return string.Concat(System.Array.ConvertAll(slots, s => s.GetText(values)));
		}
	}
}
