using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

// The download jobs against the server stand-in: event banners, the asset-bundle download screen and the copy of
// bundled files to persistentDataPath.
public static class Downloads
{
    /// <summary>Points the game's resource server (Property.ResouceURL) at the stand-in, as the setting says.</summary>
    public static void UseServer()
    {
        GameServer.Server.Start();
        Property.ResouceURL = ServerSetting.Load().FileURL;
    }

    /// <summary>Banners given as ID=URL; a URL without a scheme is a file of the server stand-in.</summary>
    public static int Banner(string[] args)
    {
        UseServer();
        Scene.UIRoot();
        MstDataUtilResources.Load(() => { });
        Scene.Add<TexDataLoader>("TexDataLoader");
        BannerUtil util = Scene.Add<BannerUtil>("BannerUtil");
        List<EventBannerInfo> banners = args.Select(a => a.Split(new[] { '=' }, 2)).Select(a => new EventBannerInfo
        {
            id = int.Parse(a[0]),
            imageUrl = a[1].Contains("://") ? a[1] : ServerSetting.Load().FileURL + a[1],
        }).ToList();
        bool done = false;
        bool downloads = util.DownloadEventBanner(banners, i => done = true);
        Console.WriteLine(downloads ? "downloading" : "nothing to download");
        CMD_Alert alert = null;
        Runner.RunUntil(() => done || !downloads || (alert = GUIMain.GetUIRoot().GetComponentInChildren<CMD_Alert>()) != null, 3000);
        if (alert != null)
        {
            Console.WriteLine("alert: {0}: {1}", alert.Title, alert.Info);
            return 2;
        }
        foreach (EventBannerInfo banner in banners)
        {
            Texture2D tex = util.GetEventBannerTexture(banner.id);
            Console.WriteLine("banner {0}: {1}", banner.id, (tex == null) ? "none" : tex.width + "x" + tex.height);
        }
        Console.WriteLine(File.ReadAllText(Path.Combine(Application.persistentDataPath, "ICON_BANNER", "event_banner_tex_info_dtVER_0_1.txt")));
        return 0;
    }

    /// <summary>Opens the download screen and prints its gauges until it asks for UIHome.</summary>
    public static int Download()
    {
        UseServer();
        Scene.UIRoot();
        GUIMain.FadeBlackReqScreen("UIDownLoad");
        string last = null;
        Runner.RunUntil(() =>
        {
            string gauges = Gauges();
            if (gauges != last && gauges.Length > 0)
            {
                Console.WriteLine("t={0,5:F2}s  {1}", Time.time, gauges);
                last = gauges;
            }
            return GUIManager.CurrentScreenName == "UIHome";
        }, 3000);
        Console.WriteLine("screen: " + GUIManager.CurrentScreenName);
        return 0;
    }

    private static string Gauges()
    {
        if (GUIScreenDownLoad.instance == null)
        {
            return string.Empty;
        }
        return string.Join("  ", GUIScreenDownLoad.instance.GetComponentsInChildren<UIProgressBar>()
            .Where(g => g.transform.parent.localPosition.x < 1000)
            .Select(g => g.transform.parent.Find("TXT_LOADING").GetComponent<GameStringsFont>().text + " " + g.transform.parent.Find("TXT_VALUE").GetComponent<GameStringsFont>().text));
    }

    /// <summary>Copies the files of FOLDER (a project's Assets/StreamingAssets) with the extensions given to persistentDataPath/ROOT.</summary>
    public static int Transfer(string folder, string root, string[] exts)
    {
        Application.streamingAssetsPath = folder;
        DataTransfer transfer = DataTransfer.Instance();
        FileInfoData info = transfer.GetFileInfoData(folder, exts);
        transfer.SaveInfo(Path.Combine(Resources.root, "TransferInfo.json"), info);
        info = transfer.LoadInfo("TransferInfo");
        transfer.Transfer(root, info);
        foreach (string file in info.fileList)
        {
            Console.WriteLine("copied " + Path.Combine(Application.persistentDataPath, root, file));
        }
        return 0;
    }
}
