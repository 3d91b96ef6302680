/*
 * Runs an asset download screen that keeps a pool of eight gauge objects and updates them every
 * frame from the download manager's progress data. The field seq holds the state: 0 idle, 1
 * downloading, 2 requests a fade to "UIHome", and 3 does nothing further. ShowGUI builds the pool
 * and starts the download, which sets seq to 1. UpdatePB then fills and places the gauges until
 * downloading stops, and hides all of them in any other state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUIScreenDownLoad : GUIScreen
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy.
	/// </summary>
	public static GUIScreenDownLoad instance;

	public GameObject goGAGE_BASE = null;

	/// <summary>
	/// Stays null until SetCommonUI runs from ShowGUI.
	/// </summary>
	List<GameObject>	 goGAGE_List = null;
	
	static readonly int GAGE_MAX = 8; 
	/// <summary>
	/// Gauges parked here are off screen.
	/// </summary>
	static readonly Vector3 vHiedPos = new Vector3( 2000.0f, 0.0f, -20.0f );
	/// <summary>
	/// First visible gauge position; each later row moves by showPTHX and showPTHY, so row 2 sits
	/// at (-5, -70).
	/// </summary>
	static readonly Vector3 vShowPos = new Vector3( -165.0f, 210.0f, -20.0f );
	static readonly float showPTHY = -140.00f;
	static readonly float showPTHX = 80.00f;
	int seq = 0;
	bool dbg_mode = true;
	
	Color odslCol = new Color( 0.0f, 1.0f, 0.50f, 1.0f );

	protected override void Awake()
	{
		base.Awake();

		instance = this;
	}

	void SetCommonUI()
	{
		goGAGE_List = new List<GameObject>();
		for( int i = 0; i < GAGE_MAX; ++i ){
			GameObject obj = (GameObject)Instantiate( goGAGE_BASE );
			// Setting transform.parent keeps world scale, so the prefab's local scale is saved
			// first and restored after reparenting.
			Vector3 vSCL = obj.transform.localScale;
			obj.transform.parent = gameObject.transform;
			obj.transform.localScale = vSCL;
			obj.transform.localPosition = vHiedPos;
			goGAGE_List.Add( obj );
		}
	}

	public override void ShowGUI()
	{
		SetCommonUI();
		__StartDownload();
	}

	void __StartDownload()
	{	
		Debug.Log( "===================== Start Download Func =======================" );
		AssetDataMng adm = AssetDataMng.Instance();
		int count = adm.GetDownloadAssetBundleCount( string.Empty );
		Debug.Log( "=========================== count ====================> " + count );
		adm.StartDownloadAssetBundle( count, 4 );
		// Makes UpdatePB start polling for completion and drawing gauges.
		seq = 1;
	}

	void OnInitializedAssetBundleList( int i )
	{	
		StartCoroutine( StartDownload() );
	}

	IEnumerator StartDownload()
	{
		GUIFadeControll.StartFadeIn();
		// Waits one frame at a time until the fade-in has finished.
		while( !GUIFadeControll.FadeEnd ){
			yield return null;
		}

		if( AssetDataMng.Instance().USE_ASSET_BUNDLE != AssetDataMng.UseAssetBundle.OFF ){
			AssetDataMng.Instance().AB_StartDownLoad( "#CM", 4 );
			seq = 1;
		}else{
			seq = 2;
		}
	}

	public override void HideGUI()
	{
		base.HideGUI();
	}

	protected override void Update()
	{
		base.Update();

		UpdatePB();
	}

	void UpdatePB()
	{
		switch( seq )
		{
		case 0:
			break;
			
		case 1:
			break;
		
		case 2:
			GUIMain.FadeBlackReqScreen( "UIHome" );
			// Moving on to 3 makes the screen request happen only once rather than every frame.
			seq++;
		break;
		case 3:
			break;
		}
		// Runs after the switch, so the fade request at seq 2 happens on the next frame.
		if( seq == 1 ){
			if( !AssetDataMng.Instance().IsAssetBundleDownloading() ){
				seq = 2;
			}
		}

		if( seq == 1 ){
			Vector3 vLocPos;
			List<DLProgressInfo> ui = AssetDataMng.Instance().GetAll_AB_DownloadStreamProgress();
			int odcount = 0;
			// Pool slots below ui.Count show per-stream progress, the slot at ui.Count shows
			// overall progress, and any slots after that show the extra streams from
			// AssetBundleMng.
			for( int idx = 0; idx < goGAGE_List.Count; ++idx ){
				if( idx < ui.Count ){
					vLocPos = vShowPos;
					vLocPos.x	+= showPTHX * idx;
					vLocPos.y	+= showPTHY * idx;
					goGAGE_List[idx].transform.localPosition = vLocPos;
					foreach( Transform ch in goGAGE_List[idx].transform ){
						if( ch.name == "GAGE" ){
							UIProgressBar pb = ch.gameObject.GetComponent<UIProgressBar>();
							if( pb != null ){
								pb.value = ui[idx].progress * 1.0f;
							}
						}
						if( ch.name == "TXT_VALUE" ){
							GameStringsFont pct = ch.gameObject.GetComponent<GameStringsFont>();
							// The cast truncates, so a progress of 0.456 shows as 45%.
							pct.text = (int)(ui[idx].progress * 100.0f) + "%";
						}
						if( ch.name == "TXT_LOADING" ){
							GameStringsFont loadingText = ch.gameObject.GetComponent<GameStringsFont>();
							loadingText.text = ui[idx].name;
						}
					}

					if( !dbg_mode ) {
						Vector3 sub_vShowPos = new Vector3( 20.0f * idx, -120.0f * idx, 0.0f );
						goGAGE_List[idx].transform.localPosition = vHiedPos + sub_vShowPos;
					}
				}else if( idx == ui.Count ){
					float all = 0.0f;
					float	cntAsset = 0.0f;
					// Overall ratio is the current count over the total count, so 3 of 12 gives
					// 0.25 and 25%.
					all	= AssetDataMng.Instance().RealABDL_TotalCount_LV();
					cntAsset = AssetDataMng.Instance().RealABDL_NowCount_LV();

					foreach( Transform ch in goGAGE_List[idx].transform ){
						if( ch.name == "GAGE" ){
							UIProgressBar pb = ch.gameObject.GetComponent<UIProgressBar>();
							if( pb != null ){
								pb.value = (cntAsset / all );
							}
						}
						if( ch.name == "TXT_VALUE" ){
							GameStringsFont pct = ch.gameObject.GetComponent<GameStringsFont>();
							pct.text = (int)((cntAsset / all ) * 100.0f) + "%";
						}
						if( ch.name == "TXT_LOADING" ){
							GameStringsFont loadingText = ch.gameObject.GetComponent<GameStringsFont>();
							loadingText.text = "ダウンロード中・・・";
						}
					}
					if( !dbg_mode ){
						goGAGE_List[idx].transform.localPosition = new Vector3( 200.0f, -200.0f, -10.0f  );
					}else{
						// In this mode the overall gauge is filled but left at the hidden
						// position.
						goGAGE_List[idx].transform.localPosition = vHiedPos;
					}
				}else{
					List<AB_DownLoadInfo> odsl = AssetBundleMng.Instance().GetODLStreamList();
					if( odsl.Count > 0 ){
						// odcount restarts at zero each frame, so the first slot after the overall
						// gauge shows odsl[0].
						int odcur = odcount++;
						if( odcur < odsl.Count ){
							foreach( Transform ch in goGAGE_List[idx].transform ){
								if( ch.name == "GAGE" ){
									UIProgressBar pb = ch.gameObject.GetComponent<UIProgressBar>();
									if( pb != null ){
										pb.value = odsl[odcur].www.progress * 1.0f;
									}
									UISprite pspr = ch.gameObject.GetComponent<UISprite>();
									if( pspr != null ){
										pspr.color = odslCol;
									}
								}
								if( ch.name == "TXT_VALUE" ){
									GameStringsFont pct = ch.gameObject.GetComponent<GameStringsFont>();
									pct.text = (int)(odsl[odcur].www.progress * 100.0f) + "%";
								}
								if( ch.name == "TXT_LOADING" ){
									GameStringsFont loadingText = ch.gameObject.GetComponent<GameStringsFont>();
									loadingText.text = odsl[odcur].abInfo.abName;
								}
							}
							
							vLocPos = vShowPos;
							// The overall gauge takes no row, so idx-1 equals ui.Count plus odcur.
							// With ui.Count 2, slot 3 goes to row 2, directly below the stream
							// rows 0 and 1.
							int lineoffset = idx-1;
							vLocPos.x	+= showPTHX * lineoffset;
							vLocPos.y	+= showPTHY * lineoffset;
							
							goGAGE_List[idx].transform.localPosition = vLocPos;
						}else{
							// Slots beyond the number of extra streams are hidden.
							goGAGE_List[idx].transform.localPosition = vHiedPos;
						}
					}else{
						goGAGE_List[idx].transform.localPosition = vHiedPos;
					}
				}
			}
		}else{
			// Outside the downloading state, every gauge is hidden.
			for( int idx = 0; idx < goGAGE_List.Count; ++idx ){
				goGAGE_List[idx].transform.localPosition = vHiedPos;
			}
		}
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		instance = null;
	}
}
