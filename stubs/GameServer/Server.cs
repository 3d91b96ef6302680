// Plain stand-in of the game's server (not the game's server): its web API, its file downloads and its chat socket,
// on 127.0.0.1, the ports from Resources/ServerSetting.json, which the game's client reads too. State is kept in
// memory, seeded from seed.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

namespace GameServer
{
    /// <summary>A call that the server refuses: HTTP 400 with its code and message.</summary>
    public class Refusal : Exception
    {
        public readonly string code;

        public Refusal(string code, string message) : base(message)
        {
            this.code = code;
        }
    }

    public static partial class Server
    {
        private static readonly object gate = new object();
        private static readonly Dictionary<string, Func<JsonData, object>> apis = new Dictionary<string, Func<JsonData, object>>();
        private static HttpListener http;
        private static TcpListener chat;
        private static Seed state;

        /// <summary>The requests handled so far: for each, the names of the calls it carried.</summary>
        public static readonly List<List<string>> calls = new List<List<string>>();

        public static int ChatPort { get; private set; }

        /// <summary>The folder whose files are served under /files/ (banners, asset bundles).</summary>
        public static string FilesRoot = Path.Combine(AppContext.BaseDirectory, "files");

        /// <summary>Starts the server once in this process, from a new copy of the seed.</summary>
        public static void Start()
        {
            lock (gate)
            {
                if (http != null)
                {
                    return;
                }
                JsonData setting = JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "ServerSetting.json")));
                ChatPort = (int)setting["chatPort"];
                Reset();
                RegisterRooms();
                RegisterChat();
                RegisterPrize();
                http = new HttpListener();
                http.Prefixes.Add("http://127.0.0.1:" + (int)setting["apiPort"] + "/");
                http.Start();
                chat = new TcpListener(IPAddress.Loopback, ChatPort);
                chat.Start();
                new Thread(ServeHttp) { IsBackground = true }.Start();
                new Thread(ServeChat) { IsBackground = true }.Start();
            }
        }

        /// <summary>Puts the state back to the seed.</summary>
        public static void Reset()
        {
            lock (gate)
            {
                state = JsonMapper.ToObject<Seed>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")));
                calls.Clear();
            }
        }

        private static void ServeHttp()
        {
            while (true)
            {
                HttpListenerContext context = http.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            string body;
            int status = 200;
            try
            {
                if (context.Request.Url.AbsolutePath.StartsWith("/files/"))
                {
                    string file = Path.Combine(FilesRoot, Uri.UnescapeDataString(context.Request.Url.AbsolutePath.Substring("/files/".Length)));
                    if (File.Exists(file))
                    {
                        Write(context, 200, File.ReadAllBytes(file));
                    }
                    else
                    {
                        Write(context, 404, new byte[0]);
                    }
                    return;
                }
                string json = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                JsonData requests = JsonMapper.ToObject(json);
                List<string> replies = new List<string>();
                lock (gate)
                {
                    List<string> names = new List<string>();
                    calls.Add(names);
                    for (int i = 0; i < requests.Count; i++)
                    {
                        string api = (string)requests[i]["api"];
                        names.Add(api);
                        if (!apis.TryGetValue(api, out Func<JsonData, object> handler))
                        {
                            throw new Refusal("E-API01", "unknown API " + api);
                        }
                        replies.Add(JsonMapper.ToJson(handler(requests[i]["param"])));
                    }
                }
                body = "[" + string.Join(",", replies) + "]";
            }
            catch (Refusal r)
            {
                status = 400;
                body = JsonMapper.ToJson(new Dictionary<string, object> { { "error", new Dictionary<string, string> { { "code", r.code }, { "message", r.Message } } } });
            }
            catch (Exception e)
            {
                status = 500;
                body = JsonMapper.ToJson(new Dictionary<string, object> { { "error", new Dictionary<string, string> { { "code", "E-SV01" }, { "message", e.Message } } } });
            }
            Write(context, status, Encoding.UTF8.GetBytes(body));
        }

        private static void Write(HttpListenerContext context, int status, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static void ServeChat()
        {
            while (true)
            {
                TcpClient client = chat.AcceptTcpClient();
                new Thread(() => ReadChat(client)) { IsBackground = true }.Start();
            }
        }

        /// <summary>One line of JSON a message: "connect" names the user, "activityList" carries a chat message.</summary>
        private static void ReadChat(TcpClient client)
        {
            int userId = 0;
            using (StreamReader reader = new StreamReader(client.GetStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    JsonData message = JsonMapper.ToObject(line);
                    JsonData data = message["data"];
                    lock (gate)
                    {
                        if ((string)message["key"] == "connect")
                        {
                            userId = int.Parse((string)data["uid"]);
                        }
                        else if ((string)message["key"] == "activityList")
                        {
                            JsonData chatMessage = data["810002"];
                            AddMessage((int)chatMessage["cgi"], userId, (string)chatMessage["msg"], (int)chatMessage["tp"]);
                        }
                    }
                }
            }
        }

        private static int NextId()
        {
            state.nextId++;
            return state.nextId;
        }

        private static int Int(JsonData param, string key)
        {
            return (int)param[key];
        }

        private static string Str(JsonData param, string key)
        {
            JsonData value = param[key];
            return (value == null) ? null : (string)value;
        }

        private static List<int> Ints(JsonData param, string key)
        {
            List<int> list = new List<int>();
            JsonData values = param[key];
            for (int i = 0; values != null && i < values.Count; i++)
            {
                list.Add(values[i].IsLong ? (int)(long)values[i] : (int)values[i]);
            }
            return list;
        }

        private static Dictionary<string, object> Result()
        {
            return new Dictionary<string, object> { { "result", 1 } };
        }
    }
}
