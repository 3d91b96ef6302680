/*
 * Downloads a list of textures one at a time and saves them under persistentDataPath. Awake
 * registers the single instance and OnDestroy clears it. LoadData counts pending entries and
 * starts a coroutine that downloads each unloaded entry, writes it to allPath/name, marks it
 * loaded, and finally invokes the callback with the last request's error. GetProgress turns
 * isLoaded flags plus the current request's progress into a fraction. Save and
 * LoadTexInfoDataListC store the list as UTF-8 JSON with LitJson.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TexDataLoader : MonoBehaviour
{
	private static TexDataLoader instance;
	private System.Action<string> actEndCallBack;
	private List<TexInfoData> list;
	private int falseCT;
	WWW www;

	/// <summary>
	/// 現在のロード
	/// </summary>
	private float progress;

	public TexDataLoader()
	{
	}

	public static TexDataLoader Instance()
	{
		return TexDataLoader.instance;
	}

	protected virtual void Awake()
	{
		TexDataLoader.instance = this;
		this.progress = 0f;
	}

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
	}

	protected virtual void OnDestroy()
	{
		TexDataLoader.instance = null;
	}

	/// <summary>
	/// falseCT is the count of entries still unloaded when the load starts; GetProgress divides by
	/// it, and with zero pending entries gives 1.
	/// </summary>
	public void LoadData(List<TexInfoData> _list, System.Action<string> _actEndCallBack)
	{
		this.list = _list;
		this.actEndCallBack = _actEndCallBack;
		this.falseCT = 0;

		for (int i = 0; i < list.Count; i++)
		{
			TexInfoData tid = list[i];

			if (!tid.isLoaded)
			{
				falseCT++;
			}
		}

		this.progress = 0;
		// Any earlier request is disposed before the new coroutine starts.
		if (www != null)
		{
			www.Dispose();
			www = null;
		}

		base.StartCoroutine(LoadDataWWW());
	}
	/// <summary>
	/// テクスチャーのロードと保存
	/// </summary>
	/// <returns></returns>
	private IEnumerator LoadDataWWW()
	{
		for (int i = 0; i < list.Count; i++)
		{
			TexInfoData tid = list[i];
			
			// Entries already marked loaded are skipped; the first error stops the loop and leaves
			// later entries unloaded.
			if (!tid.isLoaded)
			{
				// httpリクエストを送る
				if (www != null)
				{
					www.Dispose();
				}
				www = new WWW(tid.Url);
				// レスポンスが返ってくるまで待機する
				yield return www;
				if (www.error != null)
				{
					Debug.Log(www.error);
					break;
				}

				string savePath = UnityEngine.Application.persistentDataPath + "/" + tid.allPath;
				System.IO.Directory.CreateDirectory(savePath);
				savePath += "/" + tid.name;
				System.IO.File.WriteAllBytes(savePath, www.bytes);

				tid.dateTime = System.DateTime.Now;
				// Setting isLoaded is what GetProgress counts as done.
				tid.isLoaded = true;
			}
		}

		// A null error after the loop means every download succeeded. www is null only when no
		// entry needed loading, and then the callback gets the fixed message string instead.
		if(www != null)
		{
			actEndCallBack.Invoke(www.error);
		}
		else
		{
			actEndCallBack.Invoke("ここへは来ない想定・・・");
		}
	}
	/// <summary>
	/// 現在のロードを返す
	/// </summary>
	/// <returns></returns>
	public float GetProgress()
	{
		float pendingAtStart = falseCT;
		int pending = 0;

		for (int i = 0; i < list.Count; i++)
		{
			TexInfoData tid = list[i];

			if (!tid.isLoaded)
			{
				pending++;
			}
		}
		
		float loaded = falseCT - pending;

		// Example: 4 entries pending at start and 1 still pending gives 3/4 = 0.75; with the
		// current request at 0.5, 0.25·0.5 is added, giving 0.875. With nothing pending at start,
		// the result is 1.
		progress = (pendingAtStart > 0) ? loaded / pendingAtStart : 1;

		float current;
		if (loaded < pendingAtStart)
		{
			current = (1 / pendingAtStart) * www.progress;
		}
		else
		{
			current = 0;
		}
		
		progress += current;

		return progress;
	}

	/// <summary>
	/// テクスチャーの情報を保存
	/// </summary>
	public void SaveTexInfoDataListC(TexInfoDataListC tilc, string allPath, string name)
	{
		string str = LitJson.JsonMapper.ToJson(tilc);

		System.IO.Directory.CreateDirectory(allPath);
		// allPath and name are joined with no separator, so allPath must end with one; the same
		// holds when loading.
		System.IO.File.WriteAllText(allPath + name, str, System.Text.Encoding.UTF8);
	}

	/// <summary>
	/// テクスチャーの情報をロード
	/// </summary>
	/// <returns></returns>
	public TexInfoDataListC LoadTexInfoDataListC(string allPath, string name)
	{
		bool isEnd = true;
		string str = string.Empty;
		try
		{
			// Any read failure, such as a missing file, makes the method return null instead of
			// throwing.
			str = System.IO.File.ReadAllText(allPath + name, System.Text.Encoding.UTF8);
		}
		catch
		{
			isEnd = false;
		}

		if(isEnd)
		{
			return LitJson.JsonMapper.ToObject<TexInfoDataListC>(str);
		}
		else
		{
			return null;
		}
	}
}
