using LitJson;
using UnityEngine;

/// <summary>
/// Where the game's server is: read from the ServerSetting resource.
/// </summary>
public class ServerSetting
{
	private static ServerSetting setting;

	public string host;
	public int apiPort;

	public string ApiURL
	{
		get { return "http://" + host + ":" + apiPort + "/api"; }
	}

	/// <summary>The server's files: banners and asset bundles.</summary>
	public string FileURL
	{
		get { return "http://" + host + ":" + apiPort + "/files/"; }
	}

	public static ServerSetting Load()
	{
		if (setting == null)
		{
			setting = JsonMapper.ToObject<ServerSetting>(((TextAsset)Resources.Load("ServerSetting")).text);
		}
		return setting;
	}
}
