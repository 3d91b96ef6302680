/// <summary>
/// A value put into a numbered slot of a TextReplacer pattern: a number or a text.
/// </summary>
public class TextReplacerValue
{
	private readonly string text;
	private readonly int number;
	private readonly bool isNumber;

	public TextReplacerValue(int number)
	{
		this.number = number;
		this.isNumber = true;
	}

	public TextReplacerValue(string text)
	{
		this.text = text;
	}

	/// <summary>The value as text; a number is padded with zeros to digits.</summary>
	public string ToString(int digits)
	{
		return isNumber ? number.ToString("D" + digits) : text;
	}
}
