using UnityEngine;

public class Clicles : GUISelectPanelBSPartsUD
{
	public Clicles()
	{
	}

	/// <summary>
	/// Builds coun parts in one row from left to right; nothing is built unless coun is above 1.
	/// </summary>
	public void AllBuild(int coun)
	{
		this.selectParts.SetActive(false);
		this.InitBuild();
		if (this.selectCollider != null && coun > 1)
		{
			float num = this.selectCollider.width + this.horizontalMargin;
			float num2 = 2f * num - this.horizontalMargin + this.horizontalBorder * 2f;
			// Each part is one pitch of two parts apart; the first x shifts left by half a pitch
			// per part so the row stays centred.
			float num3 = num2 / 2f - this.horizontalBorder - this.selectCollider.width / 2f - (num2 / 2f * (float)coun - 10f) + 235f;
			float num4 = -70f;
			for (int i = 0; i < coun; i++)
			{
				GameObject gameObject = base.AddBuildPart();
				GUIListPartBS component = gameObject.GetComponent<GUIListPartBS>();
				if (component != null)
				{
					component.SetOriginalPos(new Vector3(num3, num4, -5f));
					gameObject.SetActive(true);
					gameObject.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
				}
				num3 += num2;
			}
			this.InitMinMaxLocation(-1);
		}
	}

	/// <summary>
	/// number is 1-based: that part turns yellow and every other part turns white.
	/// </summary>
	public void ColorChange(int number)
	{
		int num = 0;
		foreach (GUIListPartBS current in this.partObjs)
		{
			num++;
			if (num == number)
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
