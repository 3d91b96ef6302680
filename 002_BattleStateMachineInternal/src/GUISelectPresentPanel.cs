using System;
using UnityEngine;
using static GameWebAPI;

/// <summary>
/// The present box's list: the presents, 100 a page, or the receive history (built by GUISelectPresentHistryPanel).
/// The last row of a full page loads the next page below it; the first row of a later page reloads the page before.
/// </summary>
public class GUISelectPresentPanel : GUISelectPresentHistryPanel
{
	private const int PAGE_SIZE = 100;

	private PanelBuildData buildData;

	public void AllBuildHistry(RespDataPR_PrizeReceiveHistory dts)
	{
		AllBuild(dts);
	}

	public void AllBuild(RespDataPR_PrizeData dts)
	{
		InitBuild();
		partsCount = 0;
		buildData = CalcBuildData(1, dts.prizeData.Length);
		BuildPage(1, dts);
		initLocation = true;
		InitMinMaxLocation();
		selectParts.SetActive(false);
	}

	/// <summary>
	/// Fetches page pageNumber and adds its rows below the list.
	/// </summary>
	public void AddBuild(int pageNumber)
	{
		RequestPage(pageNumber, dts => BuildPage(pageNumber, dts));
	}

	/// <summary>
	/// Fetches page pageNumber again and shows it in the rows it holds.
	/// </summary>
	public void AddBuildBack(int pageNumber)
	{
		RequestPage(pageNumber, dts =>
		{
			foreach (GUIListPartBS part in partObjs)
			{
				GUIListPresentParts row = part as GUIListPresentParts;
				int index = (row != null) ? row.CountNumber - (pageNumber - 1) * PAGE_SIZE - 1 : -1;
				if (0 <= index && index < dts.prizeData.Length)
				{
					Show(row, dts.prizeData[index]);
				}
			}
		});
	}

	private void RequestPage(int pageNumber, Action<RespDataPR_PrizeData> onReceived)
	{
		PR_Req_PrizeData req = new PR_Req_PrizeData();
		req.page = pageNumber;
		APIUtil.Instance().API_ExecCommon(APIUtil.API_EXEC_TYPE.PR_LIST, req, (int idx) =>
		{
			if (idx == APIUtil.TASK_SUCCESS)
			{
				onReceived(DataMng.Instance().RespDataPR_PrizeData);
			}
		}, false, false);
	}

	private void BuildPage(int pageNumber, RespDataPR_PrizeData dts)
	{
		bool isTemplateActive = selectParts.activeSelf;
		selectParts.SetActive(true);
		for (int i = 0; i < dts.prizeData.Length; i++)
		{
			GUIListPresentParts row = AddBuildPart().GetComponent<GUIListPresentParts>();
			row.SetOriginalPos(new Vector3(0, buildData.startY - partsCount * buildData.pitchH, -5.0f));
			row.CountNumber = (pageNumber - 1) * PAGE_SIZE + i + 1;
			row.afterPageCallOn = (pageNumber > 1 && i == 0);
			partsCount++;
			Show(row, dts.prizeData[i]);
		}
		selectParts.SetActive(isTemplateActive);
		height = partsCount * buildData.pitchH + verticalBorder * 2.0f;
		InitMinMaxLocation();
	}

	/// <summary>
	/// A row shows its present; a monster present takes its master entry from the box's monster list.
	/// </summary>
	private static void Show(GUIListPresentParts row, RespDataPR_PrizeData.PrizeData prize)
	{
		row.MLIST = Array.Find(CMD_ModalPresent.pMonsterList, m => m.monsterId == prize.assetValue);
		row.Data = prize;
	}
}
