/*
 * Lists the files with chosen extensions under a folder tree, stores that list as JSON, and later
 * copies each listed file into persistent data. GetFileInfoData tags the source as StreamingAssets
 * or Resources from the path text. It walks the tree through CollectFileList, which uses
 * fid.curPath as a shared cursor, and then strips the project prefix from each path. SaveInfo
 * writes the list as JSON to a file. LoadInfo reads it back as a Resources text asset. Transfer
 * rebuilds the source folder from the tag, reads each file with WWW and writes it under
 * persistentDataPath/root_path, creating folders as needed.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using LitJson;

public class FileInfoData
{
	public string strType = string.Empty;
	public string allPath = string.Empty;
	public string[] exts;
	public List<string> fileList;
	public string curPath;
}

/// <summary>
/// Data transfer.
/// </summary>
public class DataTransfer
{
	#region 唯一のインスタンス
	/// <summary>
	/// Created eagerly with a private constructor, so Instance() returns the single shared object.
	/// </summary>
	private static DataTransfer instance = new DataTransfer();
	//インスタンスを外部に渡したくない時
	public static DataTransfer Instance()
	{
		return instance;
	}

	private DataTransfer()
	{
		Console.WriteLine("インスタンスを生成しました。");
	}
	#endregion

	#region フォルダからファイル情報取得．
	public FileInfoData GetFileInfoData(string path, string[] exts)
	{
		FileInfoData fid = new FileInfoData();

		// Checked in order, so a path containing both words is tagged StreamingAssets.
		if (path.IndexOf("StreamingAssets") != -1)
		{
			fid.strType = "StreamingAssets";
		}
		else if (path.IndexOf("Resources") != -1)
		{
			fid.strType = "Resources";
		}
		else
		{
			fid.strType = "none";
		}

		fid.allPath = path;

		fid.exts = exts;
		fid.fileList = new List<string>();

		// curPath serves as a moving cursor during the recursive walk and is restored after each
		// subfolder.
		fid.curPath = path;
		
		//	宛先情報取得．
		CollectFileList(fid);

		//	不要なパスを取っ払う．
		string rmPath_StreamingAssets = "Assets/StreamingAssets/";
		string rmPath_Resources = "Assets/Resources/";
		string target = string.Empty;
		int index = 0;
		for (int i = 0; i < fid.fileList.Count; i++)
		{
			target = fid.fileList[i];
			// Example: "Assets/StreamingAssets/ui/a.png" becomes "ui/a.png"; only the first
			// occurrence of the prefix is used.
			if ((index = target.IndexOf(rmPath_StreamingAssets)) != -1)
			{
				fid.fileList[i] = target.Substring(index + rmPath_StreamingAssets.Length);
			}
			else if ((index = target.IndexOf(rmPath_Resources)) != -1)
			{
				fid.fileList[i] = target.Substring(index + rmPath_Resources.Length);
			}
		}

		return fid;
	}
	
	//	宛先情報取得．
	private void CollectFileList(FileInfoData fid)
	{
		DirectoryInfo currentFolder = new DirectoryInfo(fid.curPath);
		
		string childPath = string.Empty;
		//サブフォルダの処理．
		foreach(DirectoryInfo subFolder in currentFolder.GetDirectories())
		{
			childPath = "/" + subFolder.Name;
			fid.curPath = fid.curPath + childPath;
			//再帰呼び出し．
			CollectFileList(fid);
			
			// Cuts off the "/name" added before recursing: "X" becomes "X/ui" and then "X" again.
			int index = fid.curPath.Length - childPath.Length;
			fid.curPath = fid.curPath.Substring(0, index);
		}
		
		foreach(FileInfo file in currentFolder.GetFiles())
		{
			string filePath = fid.curPath + "/" + file.Name;
			for (int i = 0; i < fid.exts.Length; i++)
			{
				// FileInfo.Extension includes the dot and is compared exactly, so exts entries
				// must look like ".png" with matching case.
				if (file.Extension == fid.exts[i])
				{
					fid.fileList.Add(filePath);
					break;
				}
			}
		}
	}
	#endregion

	public void SaveInfo(string path, FileInfoData fid)
	{
		//	jsonにコンバートしてファイルに書き込む．
		string json = JsonMapper.ToJson(fid);
		File.WriteAllText(path, json, System.Text.Encoding.UTF8);
	}
	public FileInfoData LoadInfo(string path)
	{
		// Resources.Load expects a path relative to a Resources folder, without extension.
		TextAsset jsonFile = Resources.Load(path) as TextAsset;

		if (jsonFile != null)
		{
			//	JSONオブジェクトからFileInfoDataに変換．
			return JsonMapper.ToObject<FileInfoData>(jsonFile.text);
		}
		else
		{
			Debug.LogError("============================== DataTransfer: LoadInfo!!");
			return null;
		}
	}

	public void Transfer(string root_path, FileInfoData fid)
	{
		//	取得したファイル情報から新たにリソースファイルを取得→ローカルへ保存．
		string path = string.Empty;
		
		//	タイプ別処理．
		if (fid.strType == "StreamingAssets")
		{
			path = Application.streamingAssetsPath + "/";
		}
		else if (fid.strType == "Resources")
		{
			// Example: ".../Assets/StreamingAssets" becomes ".../Assets/Resources/".
			path = Application.streamingAssetsPath;
			string removeStr = "StreamingAssets";
			path = path.Substring(0, path.Length - removeStr.Length);
			path += "Resources/";
		}
		else
		{
			path = string.Empty;
		}

		string webpath = string.Empty;
		string savepath = string.Empty;
		string target = string.Empty;
		for (int i = 0; i < fid.fileList.Count; i++)
		{
			//	ファイルのあり処理．
			webpath = path + fid.fileList[i];
			WWW www_fid = new WWW(webpath);
			// Waits in a loop until the request completes, so each file is fetched one at a time.
			while(!www_fid.isDone)
			{
			}
			// A file that could not be read is not written.
			if (www_fid.error != null)
			{
				Debug.LogError("============================== DataTransfer: " + webpath + " " + www_fid.error);
				www_fid.Dispose();
				continue;
			}
			savepath = Application.persistentDataPath + "/" + root_path + "/" + fid.fileList[i];
			
			//	パスの末尾のフォルダ以下の文字を削った．
			int index = savepath.Length - 1;
			// Scans back to the last '/' so that target holds the folder part of savepath.
			for (; index > 0; index--)
			{
				if(savepath[index] == '/')
				{
					break;
				}
			}
			if (index != 0)
			{
				target = savepath.Substring(0, index);
			}
			Directory.CreateDirectory(target);
			File.WriteAllBytes(savepath, www_fid.bytes);
			www_fid.Dispose();
		}
	}
}
