using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The progress of one download stream.
/// </summary>
public class DLProgressInfo
{
	public float progress;
	public string name;
}

/// <summary>
/// Downloads the game's asset bundles from the resource server (Property.ResouceURL) into
/// persistentDataPath/AssetBundles: first the bundle list, which the UI hears of through
/// OnInitializedAssetBundleList(count), then the bundles of a key on several streams at once.
/// </summary>
public class AssetDataMng : MonoBehaviour
{
	public enum UseAssetBundle
	{
		OFF,
		ON,
	}

	private const string AB_FOLDER = "AssetBundles";

	private const string AB_LIST_FILE = "AssetBundleList.json";

	public UseAssetBundle USE_ASSET_BUNDLE = UseAssetBundle.ON;

	private List<AssetBundleInfo> assetBundleList = new List<AssetBundleInfo>();

	private readonly List<AB_DownLoadInfo> streams = new List<AB_DownLoadInfo>();

	private bool isDownloading;

	private int totalCount;

	private int nowCount;

	public static AssetDataMng Instance()
	{
		return Singleton<AssetDataMng>.Instance;
	}

	private static string LocalPath(string name)
	{
		return Path.Combine(Application.persistentDataPath, AB_FOLDER, name);
	}

	private List<AssetBundleInfo> Pending(string key)
	{
		return assetBundleList.FindAll(ab => ab.abName.StartsWith(key) && !File.Exists(LocalPath(ab.abName)));
	}

	/// <summary>
	/// The bundles of the key (all for "") in the bundle list known so far that are not downloaded yet.
	/// </summary>
	public int GetDownloadAssetBundleCount(string key)
	{
		string listFile = LocalPath(AB_LIST_FILE);
		if (assetBundleList.Count == 0 && File.Exists(listFile))
		{
			assetBundleList = JsonMapper.ToObject<AssetBundleListData>(File.ReadAllText(listFile)).assetBundleList;
		}
		return Pending(key).Count;
	}

	/// <summary>
	/// Fetches the bundle list; count is the number known to be missing until it comes. Downloading lasts from here
	/// to the end of AB_StartDownLoad.
	/// </summary>
	public void StartDownloadAssetBundle(int count, int streamNum)
	{
		isDownloading = true;
		totalCount = count;
		nowCount = 0;
		StartCoroutine(DownloadList());
	}

	private IEnumerator DownloadList()
	{
		WWW www = new WWW(Property.ResouceURL + AB_FOLDER + "/" + AB_LIST_FILE);
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogError("AssetBundleList: " + www.error);
			isDownloading = false;
			yield break;
		}
		Directory.CreateDirectory(LocalPath(string.Empty));
		File.WriteAllBytes(LocalPath(AB_LIST_FILE), www.bytes);
		assetBundleList = JsonMapper.ToObject<AssetBundleListData>(www.text).assetBundleList;
		GUIMain.GetUIRoot().gameObject.BroadcastMessage("OnInitializedAssetBundleList", Pending(string.Empty).Count, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Downloads the missing bundles whose names begin with key, on streamNum streams.
	/// </summary>
	public void AB_StartDownLoad(string key, int streamNum)
	{
		Queue<AssetBundleInfo> queue = new Queue<AssetBundleInfo>(Pending(key));
		isDownloading = true;
		totalCount = queue.Count;
		nowCount = 0;
		for (int i = 0; i < streamNum; i++)
		{
			StartCoroutine(DownloadStream(queue));
		}
	}

	private IEnumerator DownloadStream(Queue<AssetBundleInfo> queue)
	{
		AB_DownLoadInfo stream = new AB_DownLoadInfo();
		streams.Add(stream);
		while (queue.Count > 0)
		{
			stream.abInfo = queue.Dequeue();
			stream.www = new WWW(Property.ResouceURL + AB_FOLDER + "/" + System.Uri.EscapeDataString(stream.abInfo.abName));
			yield return stream.www;
			if (string.IsNullOrEmpty(stream.www.error))
			{
				File.WriteAllBytes(LocalPath(stream.abInfo.abName), stream.www.bytes);
				nowCount++;
			}
			else
			{
				Debug.LogError("AssetBundle " + stream.abInfo.abName + ": " + stream.www.error);
			}
		}
		streams.Remove(stream);
		isDownloading = streams.Count > 0;
	}

	public bool IsAssetBundleDownloading()
	{
		return isDownloading;
	}

	/// <summary>
	/// The progress of each stream downloading now.
	/// </summary>
	public List<DLProgressInfo> GetAll_AB_DownloadStreamProgress()
	{
		List<DLProgressInfo> list = new List<DLProgressInfo>();
		foreach (AB_DownLoadInfo stream in streams)
		{
			list.Add(new DLProgressInfo { progress = stream.www.progress, name = stream.abInfo.abName });
		}
		return list;
	}

	public int RealABDL_TotalCount_LV()
	{
		return totalCount;
	}

	public int RealABDL_NowCount_LV()
	{
		return nowCount;
	}

	private class AssetBundleListData
	{
		public List<AssetBundleInfo> assetBundleList;
	}
}
