/*
 * Draws one row for a prize-receive history entry, redrawn whenever Data is assigned. ShowGUI
 * fills the message and date labels and picks an icon from the assetCategoryId string. Category
 * "1" builds a monster icon prefab as a child of the row, and "14" loads a texture into soulIcon.
 * It ends by writing an "amount × name" title.
 */
using UnityEngine;
using System.Collections.Generic;
using static GameWebAPI;

public class GUIListPresentHistryParts : GUIListPartBS 
{
	public UILabel title;
	public UILabel message;
	
	public GameObject dMIcon;
	[Header("アイコン")]
	public UISprite viewIcon;
	public UILabel   limitDay;
	
	[Header("ソウルのアイコン")]
	public GameObject soulIcon;
	
	[Header("ヒストリウィンドウの参照")]
	public CMD_History cmd_History;
	public CMD_ModalPresent cmd_ModalPresent;

	[Header("デジモンアイコン")]
	GUIMonsterIcon micon;
	private RespDataPR_PrizeReceiveHistory.PrizeReceiveHistory data;
	/// <summary>
	/// Assigning Data calls ShowGUI at once, so the label and icon references must already be wired
	/// when it is set.
	/// </summary>
	public RespDataPR_PrizeReceiveHistory.PrizeReceiveHistory Data
	{
		get
		{
			return data;
		}
		set
		{
			data = value;
			ShowGUI();
			
		}
	}
	
	public override void ShowGUI()
	{
		base.ShowGUI();
		message.text = Data.message;
		limitDay.text = "取得日:" + Data.updateTime;
		// Remove(14) keeps the first 14 characters: the 4-character prefix plus the first 10
		// characters of updateTime.
		limitDay.text = limitDay.text.Remove(14);

		string sprName = string.Empty;
		string text = string.Empty;
		
		soulIcon.SetActive(false);
		viewIcon.gameObject.SetActive(true);
		switch(Data.assetCategoryId) 
		{
		case "2":
			sprName = "Common02_LB_Stone";
			text = "デジストーン";
			break;
		case "4":
			sprName = "Common02_LB_Chip";
			text = "クラスタ";
			break;
		case "1":
			sprName = string.Empty;
			// Any icon from an earlier binding is destroyed first, so rebinding the row does not
			// stack monster icons.
			if(micon != null)
			{
				UnityEngine.Object.Destroy(micon.gameObject);
				micon = null;
			}
			viewIcon.gameObject.SetActive(false);
			MonsterDataMng.MonsterData md = MonsterDataMng.Instance().CreateMonsterDataByMID(Data.assetValue);
			
			text = md.monsterMG.monsterName;
			Vector3 shp = new Vector3(0.6f, 0.6f, 1.0f);
			Vector3 pop = viewIcon.transform.localPosition;
			micon = MonsterDataMng.Instance().MakePrefabByMonsterData(md,  shp, pop, this.gameObject.transform, true);
			
			DepthController dc = micon.GetDepthController();
			// The monster icon's widgets are pushed 10 depth units above viewIcon's sprite so they
			// draw over it.
			dc.AddWidgetDepth(micon.transform, viewIcon.GetComponent<UISprite>().depth + 10);
			break;
		case "3":
			sprName = "Common02_LB_Link";
			text = "リンクポイント";
			break;
		case "14":
			// The soul name comes from cmd_History when it is set, otherwise from
			// cmd_ModalPresent, which must then be non-null.
			text = cmd_History != null ? cmd_History.MduSO.GetSoulNameById(Data.assetValue) : cmd_ModalPresent.mduSO.GetSoulNameById(Data.assetValue);
			soulIcon.SetActive(true);
			string iconPath = MonsterDataMng.Instance().GetEvolveItemIconPathByID(Data.assetValue);
			UITexture tex = soulIcon.GetComponent<UITexture>();
			NGUIUtil.ChangeUITextureFromFile(tex, iconPath);
			viewIcon.gameObject.SetActive(false);
			break;
		case "13":
			sprName = "Common02_item_meat";
			text = "肉";
			break;
		default:
			sprName = string.Empty;
			text = "???";
			break;
		}

		// Only categories with a fixed sprite name reach this; categories "1", "14" and unknown
		// ones leave viewIcon's sprite unchanged.
		if(sprName != string.Empty)
		{
			if(Data.assetCategoryId != "1" )
				viewIcon.spriteName = sprName;
			else
			{
				GameObject obj = GameObject.Instantiate(dMIcon) as GameObject;
				obj.transform.parent = viewIcon.transform;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;
			}
		}
		
		
		// Category "4" amounts are formatted by StringFormat.Cluster; all others use plain
		// ToString.
		title.text = text + " × " + (data.assetCategoryId == "4" ? StringFormat.Cluster(Data.assetNum) : Data.assetNum.ToString()) ;
	}
}
