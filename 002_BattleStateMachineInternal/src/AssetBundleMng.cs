using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An asset bundle as the bundle list names it.
/// </summary>
public class AssetBundleInfo
{
	public string abName;
}

/// <summary>
/// One bundle being downloaded.
/// </summary>
public class AB_DownLoadInfo
{
	public WWW www;
	public AssetBundleInfo abInfo;
}

/// <summary>
/// The asset bundles fetched on demand, one at a time while the game runs.
/// </summary>
public class AssetBundleMng
{
	private static AssetBundleMng instance = new AssetBundleMng();

	private readonly List<AB_DownLoadInfo> odlStreamList = new List<AB_DownLoadInfo>();

	public static AssetBundleMng Instance()
	{
		return instance;
	}

	/// <summary>The on-demand downloads under way.</summary>
	public List<AB_DownLoadInfo> GetODLStreamList()
	{
		return odlStreamList;
	}
}
