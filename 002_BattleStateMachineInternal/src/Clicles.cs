/*
 * Lays out a row of selectable parts and highlights one of them. AllBuild resets the panel and
 * places the parts left to right at a fixed y, and ColorChange later tints one part yellow and the
 * rest white by its position.
 */
using UnityEngine;

public class Clicles : GUISelectPanelBSPartsUD
{
	public Clicles()
	{
	}

	/// <summary>
	/// Builds count parts in one row from left to right; nothing is built unless count is above 1.
	/// </summary>
	public void AllBuild(int count)
	{
		this.selectParts.SetActive(false);
		this.InitBuild();
		if (this.selectCollider != null && count > 1)
		{
			float pitch = this.selectCollider.width + this.horizontalMargin;
			// The step between parts is 2·width + margin + 2·border. For example, width 100,
			// margin 10, border 5 and count 3 give a step of 220 and a first x of 110-5-50-320+235
			// = -30, so parts sit at -30, 190 and 410.
			float step = 2f * pitch - this.horizontalMargin + this.horizontalBorder * 2f;
			float x = step / 2f - this.horizontalBorder - this.selectCollider.width / 2f - (step / 2f * count - 10f) + 235f;
			float y = -70f;
			for (int i = 0; i < count; i++)
			{
				GameObject gameObject = base.AddBuildPart();
				GUIListPartBS component = gameObject.GetComponent<GUIListPartBS>();
				if (component != null)
				{
					component.SetOriginalPos(new Vector3(x, y, -5f));
					gameObject.SetActive(true);
					gameObject.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
				}
				x += step;
			}
			this.InitMinMaxLocation(-1);
		}
	}

	public void ColorChange(int number)
	{
		// number is 1-based in enumeration order; 0 or a value past the last part leaves every
		// part white.
		int partNumber = 0;
		foreach (GUIListPartBS current in this.partObjs)
		{
			partNumber++;
			if (partNumber == number)
			{
				current.GetComponent<UISprite>().color = new Color(1f, 1f, 0f, 1f);
			}
			else
			{
				current.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
			}
		}
	}
}
