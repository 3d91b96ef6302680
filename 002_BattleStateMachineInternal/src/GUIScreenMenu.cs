/*
 * Menu screen that builds a 16-row scrolling list on each ShowGUI. It loads a select panel and a
 * row template, sets the visible area between the two face borders, and fills the rows with
 * MenuData. A static instance field points at the last screen that ran Awake. The static
 * OnClickedSelect, reached from a row, fades to the game screen for index 4 and opens a test
 * dialog for every other index.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUIScreenMenu : GUIScreen
{
	public static GUIScreenMenu	instance = null;

	static bool bIsMenuListInit  = false;

	GameObject goSelectPanel = null;
	GameObject goPart        = null;

	protected override void Awake()
	{
		if (!bIsMenuListInit) 
		{
			bIsMenuListInit = true;
		}

		// Later Awake calls replace the static reference.
		instance = this;	base.Awake();

		foreach (Transform tr in this.transform)
		{
			if(tr.name == string.Empty)
			{
				continue;
			}
		}
	}

	private void SetCommonUI()
	{
		goSelectPanel = GUIManager.LoadCommonGUI("SelectListPanel/SelectListPanelMenu", this.gameObject);
		// The row template is passed to the panel as selectParts, so AddBuildPart can create rows
		// from it.
		goPart	      = GUIManager.LoadCommonGUI("ListParts/ListPartsMenu"            , this.gameObject);

        goSelectPanel.GetComponent<GUISelectPanelBSPartsUD>().selectParts = goPart;

		// The view area is 640 wide and centered on x; its vertical span runs from GUIFace's
		// border up to GUIFaceIndicator's border.
		Rect	rect = new Rect();
		rect.xMin = -320.0f;
		rect.xMax =  320.0f;
		rect.yMin = GUIFace.GetBorderPosY();
		rect.yMax = GUIFaceIndicator.GetBorderPosY();

		goSelectPanel.GetComponent<GUISelectPanelBSUD>().ListWindowViewRect = rect;
	}

	public override void ShowGUI()
	{
		GUIFaceIndicator.ShowReturnButton();
		
		SetCommonUI();

		string[] strs = {"Ａ", "Ｂ", "Ｃ", "Ｄ", "TEST"};

		List<MenuData> mdl = new List<MenuData>();
		// Rows 0 to 4 take their names from strs ("TEST" is index 4); rows 5 to 15 are named
		// "*****".
		for(int i = 0; i < 16; i++)
		{
			MenuData md = new MenuData();

			if(i < strs.Length)
			{
				md.name = strs[i];
			}
			else
			{
				md.name = "*****";
			}


			md.idx = i;

			mdl.Add(md);
		}
		GUISelectPanelMenu comp = goSelectPanel.GetComponent<GUISelectPanelMenu>();
		if(comp != null)
		{
			comp.initLocation = true;
			comp.AllBuild(mdl);
		}

		base.ShowGUI();
    }

	public override void HideGUI()
	{
		base.HideGUI();
	}

	public static void OnClicked(MenuData md)
	{
		Debug.Log ("======================MENU = " + md.name);
	}

	public static void OnClickedSelect(MenuData md)
	{
		Debug.Log ("======================MENU SELECT = " + md.name);
		// Index 4 is the "TEST" row built in ShowGUI.
		if(md.idx == 4)
		{
			GUIMain.FadeBlackReqScreen("UIGame", null, 0.25f, 0.25f);
		}
		else
		{
			GUIMain.ShowCommonDialog(null, "CMDTestDLG");
		}
	}
}
