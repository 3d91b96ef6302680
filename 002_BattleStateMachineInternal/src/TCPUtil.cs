using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using LitJson;
using UnityEngine;

/// <summary>
/// The socket to the chat server. Its address ("host:port") comes from the web API's sharding string; each
/// message goes as one line of JSON: { "key", "data" }.
/// </summary>
public class TCPUtil : Singleton<TCPUtil>
{
	private string shardingString;

	private bool isRequesting;

	private TcpClient client;

	private StreamWriter writer;

	/// <summary>
	/// Whether the chat server's address is known; the first call asks the web API for it.
	/// </summary>
	public bool CheckPrepareTCPServer()
	{
		if (shardingString == null && !isRequesting)
		{
			isRequesting = true;
			GameWebAPI.GetTcpShardingString request = new GameWebAPI.GetTcpShardingString();
			request.queryData = new GameWebAPI.ReqData_GetTcpShardingString();
			StartCoroutine(APIUtil.Instance().API_Request(request, (bool isSuccess, GameWebAPI.RespData_GetTcpShardingString response) =>
			{
				isRequesting = false;
				if (isSuccess)
				{
					shardingString = response.shardingString;
				}
			}, null));
		}
		return shardingString != null;
	}

	/// <summary>
	/// Connects to the chat server as the user; false when it cannot.
	/// </summary>
	public bool ConnectTCPServer(string uid)
	{
		try
		{
			string[] address = shardingString.Split(':');
			client = new TcpClient(address[0], int.Parse(address[1]));
			writer = new StreamWriter(client.GetStream()) { AutoFlush = true };
			SendTCPRequest(new Dictionary<string, object> { { "uid", uid } }, "connect");
			return true;
		}
		catch (Exception e)
		{
			Debug.LogError("TCP connect failed: " + e.Message);
			return false;
		}
	}

	public void SendTCPRequest(Dictionary<string, object> data, string key)
	{
		if (writer == null)
		{
			Debug.LogError("TCP is not connected: " + key);
			return;
		}
		writer.WriteLine(JsonMapper.ToJson(new Dictionary<string, object> { { "key", key }, { "data", data } }));
	}

	private void OnDestroy()
	{
		if (client != null)
		{
			client.Close();
		}
	}
}
