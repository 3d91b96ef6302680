/*
 * Builds the menu panel. For each MenuData it creates one row from the panel's row template,
 * stacking the rows top to bottom, and then sets the panel height and scroll limits from the row
 * count.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUISelectPanelMenu : GUISelectPanelBSPartsUD
{
    protected override void Awake()
    {
		base.Awake();
    }

    protected override void Update()
    {
		base.Update();
    }

	public void AllBuild(List<MenuData> mdl)
	{
		this.InitBuild();

		//正しくボタン支配の数を受け取れるように～
		partsCount = mdl.Count;

		// Without selectCollider no rows are created, although partsCount is already set.
		if(selectCollider != null)
		{
			// Example: collider height 100, margin 10 and border 20 with 16 rows give prtH 110,
			// height 1800, first preY 825 and last preY -825, centering the stack on 0.
			float prtH     = selectCollider.height + verticalMargin;
			height         = partsCount*prtH + verticalBorder*2.0f;
			float preY     = height/2-verticalBorder-prtH/2;

			int lp = 0;

			foreach(MenuData md in mdl)
			{
				GameObject rel = AddBuildPart();
				rel.name = md.name;

				GUIListPartsMenu partsMenu = rel.GetComponent<GUIListPartsMenu>();

				if(partsMenu != null)
				{
					partsMenu.SetOriginalPos(new Vector3(0, preY, -5.0f));
					partsMenu.MData = md;
				}
			
				preY -= prtH;
				lp++;
			}
			this.height = height;

			this.InitMinMaxLocation();
		}

	}
}
