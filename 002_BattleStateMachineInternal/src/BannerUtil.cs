/*
 * Keeps a local cache of event banner images in step with a banner list passed in by the caller,
 * and turns the cached files into textures that can be looked up by id. DownloadEventBanner
 * compares the incoming list with a saved info list from TexDataLoader. It marks changed or new
 * entries for download, deletes the files of entries no longer listed, and saves the list. It then
 * either starts a download with a progress dialog or builds the texture table at once. While the
 * dialog is open, Update copies the loader's progress into it each frame. When the dialog closes,
 * a full load saves the list again, builds the textures and calls the caller back with 0. Anything
 * else raises an alert whose button retries the whole download.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;


public class EventBannerInfo
{
	public int id;
	public string imageUrl;
	public string Url;
}

public class BannerUtil : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so Instance() returns null before the component wakes
	/// or after it is destroyed.
	/// </summary>
	private static BannerUtil instance;
	/// <summary>
	/// Appended to the info file name, so changing it points both load and save at a different
	/// file.
	/// </summary>
	private string STR_VERSION_DL_EVENT_BANNER = "VER_0_1";
	private string iconEventBannerPath = "ICON_BANNER";
	private List<EventBannerInfo> eventBannerInfoList;
	/// <summary>
	/// Non-null only while a download dialog is open; Update uses this to decide whether to push
	/// progress.
	/// </summary>
	private CMDDataDownload DLEBDialog;
	private Action<int> actCallBackDEB;
	private TexInfoDataListC eventBannerTexInfoListC;
	/// <summary>
	/// Error text from the last finished download, read when the dialog closes; null means no error
	/// was reported.
	/// </summary>
	private string error_bk_eb;
	/// <summary>
	/// Banner id to decoded texture; stays null until CollectAllEventBannerTexture2d first runs.
	/// </summary>
	private Dictionary<int, Texture2D> eventBannerTexDataTable;
	#region 初期化．
	//インスタンスを外部に渡したくない時
	public static BannerUtil Instance()
	{
		return instance;
	}

	// Use this for initialization
	protected virtual void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	protected virtual void Start()
	{
	}
	
	// Update is called once per frame
	protected virtual void Update()
	{
		UpdateProgressDownloadEventBanner();
	}
	
	protected virtual void OnDestroy()
	{
		instance = null;
	}
	#endregion
	//サーバーからイベントバナー情報を取得してバナー情報を設定する．
	private void SetEventBannerInfo()
	{
		eventBannerInfoList = new List<EventBannerInfo>();
	}
	public List<EventBannerInfo> GetEventBannerInfoList()
	{
		return eventBannerInfoList;

	}

	//Eventbanners Download Part

	public bool DownloadEventBanner(List<EventBannerInfo> cdt, Action<int> actCallBack)
	{
		//戻り値はDownloadが必要か．
		actCallBackDEB = actCallBack;
		//Downloadが必要かどうか．
		string save_filepath = Application.persistentDataPath + "/" + iconEventBannerPath + "/";
		// With the current version this gives "event_banner_tex_info_dtVER_0_1.txt".
		string save_filename = "event_banner_tex_info_dt" + STR_VERSION_DL_EVENT_BANNER + ".txt";
		
		eventBannerTexInfoListC = TexDataLoader.Instance().LoadTexInfoDataListC(save_filepath, save_filename);
		
		// A null result is replaced by an empty list, so every incoming banner is then treated as
		// new.
		if (eventBannerTexInfoListC == null)
		{
			eventBannerTexInfoListC = new TexInfoDataListC();
			eventBannerTexInfoListC.texInfoDataList = new List<TexInfoData>();
		}
		
		List<TexInfoData> texInfoDataList = eventBannerTexInfoListC.texInfoDataList;
		
		bool isAddTD = false;
		
		for (int i = 0; i < cdt.Count; i++)
		{
			// j is declared outside the loop so that j == Count afterwards means no saved entry
			// had this id.
			int j = 0;
			for (; j < texInfoDataList.Count; j++)
			{
				//	通報バナーIDが一致．
				if (texInfoDataList[j].id == cdt[i].id)
				{
					//	ファイル情報が異なる．
					if (texInfoDataList[j].Url != cdt[i].imageUrl)
					{
						string allpath = Application.persistentDataPath + "/" + texInfoDataList[j].allPath + "/";
						string name = texInfoDataList[j].name;
						
						// The old image is deleted and the entry reused with the new URL and
						// isLoaded false, so the loader fetches it again.
						File.Delete(allpath + name);
						
						//	ローカルデータにあったものを上書き．
						texInfoDataList[j].Url = cdt[i].imageUrl;
						texInfoDataList[j].isLoaded = false;
						
						//	再Downloadが必要．
						isAddTD = true;
					}
					// Stops at the first matching id; any later saved entry with the same id is
					// not compared.
					break;
				}
			}
			
			//	存在しなかったものを追加．
			if (j == texInfoDataList.Count)
			{
				TexInfoData td = new TexInfoData();
				td.id = cdt[i].id;
				td.Url = cdt[i].imageUrl;
				td.allPath = this.iconEventBannerPath;
				// "D2" pads to at least two digits: id 7 gives icon_event_banner_07.png, id 123
				// gives icon_event_banner_123.png.
				td.name = "icon_event_banner_" + td.id.ToString("D2") + ".png";
				td.isLoaded = false;
				texInfoDataList.Add(td);
				
				isAddTD = true;
			}
		}
		
		// Runs backwards so that RemoveAt does not shift entries that have not been visited yet.
		for (int i = texInfoDataList.Count - 1; i >= 0; i--)
		{
			int j = 0;
			for (; j < cdt.Count; j++)
			{
				if (texInfoDataList[i].id == cdt[j].id)
				{
					break;
				}
			}
			//	必要の無いものを削除．
			if (j == cdt.Count)
			{
				string allpath = Application.persistentDataPath + "/" + texInfoDataList[i].allPath + "/";
				string name = texInfoDataList[i].name;
				File.Delete(allpath + name);
				
				texInfoDataList.RemoveAt(i);
			}
		}
		
		//	ローカルデータにセーブ．
		TexDataLoader.Instance().SaveTexInfoDataListC(eventBannerTexInfoListC, save_filepath, save_filename);
		
		//	テクスチャをダウンロード．
		if (isAddTD)
		{
			// The loader gets the whole list and calls EndDownloadEventBanner when it finishes;
			// the dialog's close handler then decides the outcome.
			TexDataLoader.Instance().LoadData(texInfoDataList, EndDownloadEventBanner);
			DLEBDialog = (CMDDataDownload)GUIMain.ShowCommonDialog(OnClosedDownloadEventBanner, "CMDDataDownload");
			DLEBDialog.progress = 0.0f;
		}
		else
		{
			// When nothing needs downloading, textures are built at once and the callback is not
			// invoked; the caller learns this from the false return.
			CollectAllEventBannerTexture2d();
		}
		
		return isAddTD;
	}
	//ダウンロード終了時処理．
	private void EndDownloadEventBanner(string error)
	{
		// The error is stored before the dialog is closed because the close handler reads it.
		error_bk_eb = error;
		DLEBDialog.ClosePanel(true);
	}
	//ダウンロードダイアログが閉じられた時，
	private void OnClosedDownloadEventBanner(int i)
	{
		DLEBDialog = null;
		// Even with no error reported, any entry still marked not loaded is treated as a failure.
		if (error_bk_eb == null)
		{
			//全てロードが終わっているかどうか．
			List<TexInfoData> texInfoDataList = eventBannerTexInfoListC.texInfoDataList;
			int n = 0;
			for (; n < texInfoDataList.Count; n++)
			{
				//	ロードが終わっていないものがある場合．
				if (texInfoDataList[n].isLoaded == false)
				{
					//	ロード失敗．
					break;
				}
			}
			if (n == texInfoDataList.Count)
			{
				string save_filepath = Application.persistentDataPath + "/" + iconEventBannerPath + "/";
				string save_filename = "event_banner_tex_info_dt" + STR_VERSION_DL_EVENT_BANNER + ".txt";
				//	ローカルに保存する．
				TexDataLoader.Instance().SaveTexInfoDataListC(eventBannerTexInfoListC, save_filepath, save_filename);
				
				//全Texture2d取得．
				CollectAllEventBannerTexture2d();
				
				//終了処理（次へ進めます．）
				actCallBackDEB.Invoke(0);
			}
			else
			{
				//アラート．
				OpenAlert();
			}
		}
		else
		{
			//アラート．
			OpenAlert();
		}
	}
	//アラートを出す．
	void OpenAlert()
	{
		// Closing the alert calls RetryDownloadEventBanner, which reloads the whole list and
		// reopens the dialog, so failures loop back through the same close handler.
		AlertManager.ShowAlertDialog(RetryDownloadEventBanner, "C-AL01");
	}
	private void RetryDownloadEventBanner(int i)
	{
		List<TexInfoData> texInfoDataList = eventBannerTexInfoListC.texInfoDataList;
		TexDataLoader.Instance().LoadData(texInfoDataList, EndDownloadEventBanner);
		DLEBDialog = (CMDDataDownload)GUIMain.ShowCommonDialog(OnClosedDownloadEventBanner, "CMDDataDownload");
		DLEBDialog.progress = 0.0f;
	}
	//Update
	void UpdateProgressDownloadEventBanner()
	{
		if (DLEBDialog != null)
		{
			// Loader progress is multiplied by 100 for the dialog, so 0.25 shows as 25.
			DLEBDialog.progress = TexDataLoader.Instance().GetProgress() * 100.0f;
			Debug.Log("=================================== APIUtil.EVENT_BANNER_DOWNLOAD PROGRESS = " + DLEBDialog.progress.ToString());
		}
	}
	
	//即時取得できるテクスチャを変換する．
	//Download完了時に呼ぶこと！！
	void CollectAllEventBannerTexture2d()
	{
		//	全Texture2d設定．

		eventBannerTexDataTable = new Dictionary<int, Texture2D>();
		
		List<TexInfoData> texInfoDataList = eventBannerTexInfoListC.texInfoDataList;
		
		for (int i = 0; i < texInfoDataList.Count; i++)
		{
			// Entries that never loaded get no texture, so GetEventBannerTexture returns null for
			// their ids.
			if (texInfoDataList[i].isLoaded)
			{
				string dirPath = Application.persistentDataPath + "/" + texInfoDataList[i].allPath + "/";
				string fileName = texInfoDataList[i].name;
				
				byte[] img_bin = File.ReadAllBytes(dirPath + fileName);
				// LoadImage resizes this placeholder texture to the decoded image's size.
				Texture2D tex2d = new Texture2D(0, 0);
				tex2d.LoadImage(img_bin);
				Debug.Log("=================================== APIUtil.CollectAllEventBannerTexture2d =W= " + tex2d.width.ToString());
				Debug.Log("=================================== APIUtil.CollectAllEventBannerTexture2d =H= " + tex2d.height.ToString());
				// If ids repeat, the first loaded texture is kept.
				if (eventBannerTexDataTable.ContainsKey(texInfoDataList[i].id) == false)
				{
					eventBannerTexDataTable.Add(texInfoDataList[i].id, tex2d);
				}
			}
		}
	}

	public Texture2D GetEventBannerTexture(int eventId)
	{
		// Returns null both when the table has not been built yet and when the id has no texture.
		if (eventBannerTexDataTable != null)
		{
			if (eventBannerTexDataTable.ContainsKey(eventId) == false)
			{
				return null;
			}

			return eventBannerTexDataTable[eventId];
		}
		else
		{
			return null;
		}
	}
}
