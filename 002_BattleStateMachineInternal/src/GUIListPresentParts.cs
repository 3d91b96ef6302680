/*
 * Shows one row of the present list and sends the request to receive that present. Assigning Data
 * calls ShowGUI, which picks an icon and a name by asset category and writes the name, amount,
 * message and deadline. OnEnable asks the GUISelectPresentPanel on cmd_ModalPresent.partParent for
 * the next or previous page of 100 rows when a row at a page edge becomes active.
 * TapOnePresentGetLink runs a chain of requests: receive this present, then reload the list, then
 * hand the result to cmd_ModalPresent.GetPresent.
 */
using UnityEngine;
using System.Collections.Generic;
using static GameWebAPI;

/// <summary>
/// Plain data holder with no behavior of its own.
/// </summary>
public class GUIListPresentPartsData
{
	public string text;
	public List<int> effList;

	public int listNumber;

	public GUIListPresentPartsData()
	{
		
	}
}


public sealed class GUIListPresentParts : GUIListPartBS 
{
	[SerializeField]
	CMD_ModalPresent cmd_ModalPresent;
	
	[SerializeField]
	GameObject itemNameGO;
	/// <summary>
	/// The labels are cached in Awake, and ShowGUI looks them up again while they are still null,
	/// so drawing does not depend on Awake having run first.
	/// </summary>
	UILabel itemNameLabel;
	
	[SerializeField]
	GameObject noteGO;
	UILabel noteLabel;
	
	[SerializeField]
	GameObject dMIcon;
	[SerializeField]
	UISprite   viewIcon;
	
	[SerializeField]
	GameObject soulIcon;
	GUIMonsterIcon micon;
	
	[SerializeField]
	UILabel   limitDay;

	[HideInInspector]
	public bool loadFast;
	
	/// <summary>
	/// Set by ShowGUI and reused by TapOnePresentGetLink to build the message shown after
	/// receiving.
	/// </summary>
	string presentName;
	private RespDataPR_PrizeData.PrizeData data;
	public RespDataPR_PrizeData.PrizeData Data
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

	/// <summary>
	/// The row's position in the whole list; OnEnable compares it against 100-row page boundaries
	/// and the total count.
	/// </summary>
	public int CountNumber
	{
		get;set;
	}
	/// <summary>
	/// デジモンのマスターデータ
	/// </summary>
	public RespDataMA_GetMonsterM.MonsterM MLIST
	{
		get; set;
	}

	bool isTouchEndFromChild;

	bool firstLock;

	[HideInInspector]
	public bool createAdd;
	[HideInInspector]
	public bool afterPageCallOn;

	protected override void Awake()
	{
		base.Awake();
		itemNameLabel = itemNameGO.GetComponent<UILabel>();
		noteLabel = noteGO.GetComponent<UILabel>();
		firstLock = true;
	}

	void OnEnable()
	{
		// The total is 0 when no present data is loaded.
		int count = CMD_ModalPresent.Data != null ? int.Parse(CMD_ModalPresent.Data.prizeTotalCount) : 0;
		// Example: with CountNumber 200 and a total of 350, page (200/100)+1 = 3 is requested
		// once. The last row (CountNumber equal to the total) requests nothing.
		if (CountNumber % 100 == 0 && CountNumber != 0 && CountNumber != count && !createAdd)
		{
			int pageNumber = (CountNumber / 100) + 1;
			cmd_ModalPresent.partParent.GetComponent<GUISelectPresentPanel>().AddBuild(pageNumber);
			createAdd = true;
		}

		// Example: CountNumber 201 requests page 201/100 = 2 through AddBuildBack; row 1 is
		// excluded.
		if (CountNumber % 100 == 1 && CountNumber != 0 && CountNumber != 1 && afterPageCallOn)
		{
			int pageNumber = (CountNumber / 100);
			cmd_ModalPresent.partParent.GetComponent<GUISelectPresentPanel>().AddBuildBack(pageNumber);
			afterPageCallOn = false;
		}

		if (firstLock)
		{
			firstLock = false;
		}
	}

	protected override void InitChild(Transform tran)
	{
		base.InitChild(tran);

	}
	
	public void ChangeSprite(string sprName)
	{
		UISprite sp = this.gameObject.GetComponent<UISprite>();
		if(sp != null)
		{
			sp.spriteName = sprName;
			sp.MakePixelPerfect();
		}
	}

	public MonsterDataMng.MonsterEvolveData EvoData
	{
		get; set;
	}
	
	public override void ShowGUI()
	{
		if(!itemNameLabel)
		{
			if(itemNameGO.GetComponent<UILabel>())
			{
				itemNameLabel = itemNameGO.GetComponent<UILabel>();
			}
		}
		
		if(!noteLabel)
		{
			if(noteGO.GetComponent<UILabel>())
			{
				noteLabel = noteGO.GetComponent<UILabel>();
			}
		}
		
		base.ShowGUI();
		noteLabel.text = Data.message;
		limitDay.text = "受取期限:" + Data.receiveLimitTime.ToString();
		limitDay.text = limitDay.text.Remove(15);
		
		string sprName = string.Empty;
		
		soulIcon.SetActive(false);
		viewIcon.gameObject.SetActive(true);
		
		// assetCategoryId must be a numeric string, since it is parsed as an int and cast to the
		// category enum.
		switch((MasterDataMng.AssetCategory)(int.Parse(Data.assetCategoryId)) ) 
		{
		// Any previous monster icon is destroyed, and a new one is built from MLIST at a fixed
		// local position and scale 0.77, 10 depth units above this row's widget.
		case MasterDataMng.AssetCategory.MONSTER:
			
			sprName = string.Empty;
			if(micon != null)
			{
				UnityEngine.Object.Destroy(micon.gameObject);
				micon = null;
			}
			presentName = MLIST.monsterName;
			viewIcon.gameObject.SetActive(false);
			
			MonsterDataMng.MonsterData md = MonsterDataMng.Instance().CreateMonsterDataByMID(MLIST.monsterId);
			
			Vector3 shp = new Vector3(0.77f, 0.77f, 1.0f);
			Vector3 pop = new Vector3(-345f, 0.5f, 0.0f);
			micon = MonsterDataMng.Instance().MakePrefabByMonsterData(md, shp, pop, this.gameObject.transform, true);
			
			UIWidget w = this.gameObject.GetComponent<UIWidget>();
			if( w != null)
			{
				DepthController dc = micon.GetComponent<DepthController>();
				if(dc != null)
					dc.AddWidgetDepth(micon.transform, w.depth + 10 );
			}
			
			break;
		case MasterDataMng.AssetCategory.DIGI_STONE:
			sprName = "Common02_LB_Stone";
			presentName = "デジストーン";
			break;
		case MasterDataMng.AssetCategory.LINK_POINT:
			sprName = "Common02_LB_Link";
			presentName = "リンクポイント";
			break;
		case MasterDataMng.AssetCategory.TIP:
			sprName = "Common02_LB_Chip";
			presentName = "クラスタ";
			break;
		case MasterDataMng.AssetCategory.ITEM:
			sprName = "Common02_item_flame";
			soulIcon.SetActive(true);
			string iconPath = string.Empty;

			// Linear scan of the item master; the last matching itemId wins, and iconPath stays
			// empty when none matches.
			foreach (var val in MasterDataMng.Instance().RespDataMA_ItemM.itemM)
			{
				if (val.itemId == Data.assetValue)
				{
					iconPath = val.img;
					presentName = val.name;
				}
			}

			UITexture tex = soulIcon.GetComponent<UITexture>();
			NGUIUtil.ChangeUITextureFromFile(tex, iconPath);
			break;
		case MasterDataMng.AssetCategory.MEAT:
			sprName = "Common02_item_meat";
			presentName = "肉";
			break;
			
		case MasterDataMng.AssetCategory.SOUL:
			presentName = cmd_ModalPresent.mduSO.GetSoulNameById(Data.assetValue);
			soulIcon.SetActive(true);
			string ipath = MonsterDataMng.Instance().GetEvolveItemIconPathByID(Data.assetValue);
			UITexture t = soulIcon.GetComponent<UITexture>();
			NGUIUtil.ChangeUITextureFromFile(t, ipath);
			viewIcon.gameObject.SetActive(false);
			break;
		default:
			sprName = string.Empty;
			presentName = "???";
			break;
		}


		// viewIcon takes the category's sprite name; monster, soul and unknown categories skip
		// this because their sprName is empty.
		if(!string.IsNullOrEmpty(sprName) )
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

		itemNameLabel.text = presentName + "  ×  " + (Data.assetCategoryId == "4" ? StringFormat.Cluster(Data.assetNum) : Data.assetNum.ToString()) ;

	}
	
	
	
	public override void OnTouchBegan(Touch touch, Vector2 pos)
	{
		// Touches are ignored while all colliders are disabled or this row's collider is inactive.
		if (IsAllColliderDisable())
		{
			return;
		}

		if(!activeCollider)
		{
			return;
		}
		
		// The start position is stored for the distance check in OnTouchEnded.
		beganPostion = pos;
		
		base.OnTouchBegan(touch, pos);
		
		isTouchEndFromChild = false;
	}
	
	public override void OnTouchMoved(Touch touch, Vector2 pos)
	{
		if (IsAllColliderDisable())
		{
			return;
		}

		if(!activeCollider)
		{
			return;
		}
		
		base.OnTouchMoved(touch, pos);
	}
	
	public override void OnTouchEnded(Touch touch, Vector2 pos, bool flag)
	{
		if (IsAllColliderDisable())
		{
			return;
		}

		if(!activeCollider)
		{
			return;
		}
		
		base.OnTouchEnded(touch, pos, flag);
		if(flag)
		{
			Vector2 v = beganPostion - pos;
			float mag = v.magnitude;
			
			if(mag < 40f && !isTouchEndFromChild)
			{
			}
		}
		
	}
	
	
	void OnClickedBtnSelect()
	{

	}
	
	protected override void Update()
	{
		
		base.Update();


	}
	

	
	
	protected override void OnDestroy()
	{
		
		
		base.OnDestroy();
	}

	bool getFlg;
	PR_Req_PrizeReceiveIds reqRec;
	public void TapOnePresentGetLink()
	{
		// getFlg blocks a second tap while a request is in flight; the failure callback clears it
		// again.
		if(getFlg == false)
		{
			getFlg = true;
			reqRec = new PR_Req_PrizeReceiveIds();
			// One present is received by its receiveId, with receiveType 2.
			reqRec.receiveType = 2;
			reqRec.receiveIds = new string[]{Data.receiveId};
			cmd_ModalPresent.GotOnePresentMesage = presentName + "  ×  " + (data.assetCategoryId == "4" ? StringFormat.Cluster(data.assetNum) : data.assetNum.ToString());
			// Input stays locked on success until later handling ends the load; only the failure
			// branch ends it here.
			RestrictionInput.StartLoad(RestrictionInput.LoadType.LARGE_IMAGE_MASK_ON);
			APIUtil.Instance().API_ExecCommon(APIUtil.API_EXEC_TYPE.PR_RECEIVE, reqRec, (int idx) => {
				if(idx == 1)
				{
					GetPresentReceive(1);
				}
				else
				{
					getFlg = false;
					RestrictionInput.EndLoad();
				}
			}, false);
		}
	}

	void GetPresentReceive(int idx)
	{
		if(idx == 1)
		{
			getFlg = true;
			
			Debug.Log("[PR プレゼント受け取り 情報取得 成功]");
			// The receive response is stored in CMD_ModalPresent.DataRes before the list is
			// reloaded, with GetPresent as the callback.
			CMD_ModalPresent.DataRes =  DataMng.Instance().RespDataPR_PrizeReceiveIds;
			
			PR_Req_PrizeData re = new PR_Req_PrizeData();
			APIUtil.Instance().API_ExecCommon(APIUtil.API_EXEC_TYPE.PR_LIST, re, GetPresent, false);
		}
		// getFlg is cleared right after the reload is issued, whatever the result.
		getFlg = false;
	}

	void GetPresent(int idx)
	{
		this.OnDestroy();
		cmd_ModalPresent.numLimitBreak = 0;
		// numLimitBreak becomes 2 when the present's isAssetNumLimitOver is 1, otherwise 0, and is
		// passed on through cmd_ModalPresent.GetPresent.
		if (Data.isAssetNumLimitOver == 1)
		{
			cmd_ModalPresent.numLimitBreak = 2;
		}
		cmd_ModalPresent.GetPresent(idx);
	}
}
