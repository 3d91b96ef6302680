/*
 * Builds the vertical list of prize-receive history rows. AllBuild sets the view rect, resets the
 * panel, then places one GUIListPresentHistryParts per entry, stepping down by pitchH from startY.
 * Assigning each row's Data draws it.
 */
using UnityEngine;
using static GameWebAPI;

public class GUISelectPresentHistryPanel : GUISelectPanelBSPartsUD 
{
	public GUISelectPresentHistryPanel(){}
	
	protected override void Awake()
	{
		base.Awake();
	}
	
	public override void ShowGUI()
	{
		base.ShowGUI();
	}
	
	void RectSet()
	{
		
		Rect rect = new Rect();
		rect.xMin = 0.0f;
		rect.xMax = 0.0f;
		// The vertical bounds widen by VerticalSpaceSize on each side; for example, 40 gives yMin
		// -220 and yMax 240.
		rect.yMin = -180f - GUIMain.VerticalSpaceSize;
		rect.yMax = +200f + GUIMain.VerticalSpaceSize;
		ListWindowViewRect = rect;
	}
	
	protected override void Update()
	{
		base.Update();
	}
	



	
	public void AllBuild(RespDataPR_PrizeReceiveHistory dts)
	{
		RectSet();
		
		InitBuild();
		
		// An empty history gives zero parts, and no rows are built.
		partsCount = dts.prizeReceiveHistory.Length;
		if(selectCollider != null)
		{
			
			PanelBuildData pb = CalcBuildData(1, partsCount);
			float v = pb.startY;
			foreach(RespDataPR_PrizeReceiveHistory.PrizeReceiveHistory cur in dts.prizeReceiveHistory)
			{
				GameObject o = AddBuildPart();
				GUIListPresentHistryParts gp = o.GetComponent<GUIListPresentHistryParts>();
				if(gp != null)
				{
					gp.SetOriginalPos(new Vector3(0, v, -5.0f));
					gp.Data = cur;
					
				}
				v -= pb.pitchH;
			}

			// height and initLocation are set before InitMinMaxLocation, which runs after all rows
			// exist.
			height = pb.lenH;
			initLocation = true;
			InitMinMaxLocation();
			
			// The template part is hidden only after building, and only when selectCollider is
			// present.
			selectParts.SetActive(false);
		}
	}
	

}
