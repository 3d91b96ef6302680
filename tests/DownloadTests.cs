/*
 * Exercises banner and texture downloading against the local game server, with the app's
 * persistent data folder pointed at a fresh temporary directory for each test. The constructor
 * routes downloads to that server, sets the served root, and builds a UI root and a TexDataLoader,
 * so every test starts with no cached files. Helpers build banner records whose URL is the
 * configured file URL plus "banner/" and a file name. They also run one banner download to
 * completion and give the path where a banner image is cached. The tests cover cache reuse and
 * pruning, the retry alert of a failing download, the loader's skip-and-stop rules, folder
 * transfer by extension, and the download screen handing over to the home screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

public class DownloadTests : EngineTest
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so every test gets its own folder, and
    /// cached files from one test never satisfy another's cache check.
    /// </summary>
    private readonly string persistent = Path.Combine(Path.GetTempPath(), "dl-" + Guid.NewGuid().ToString("N"));

    public DownloadTests()
    {
        Downloads.UseServer();
        // Files are served from the build output's files folder, and a test that needs a file to
        // be missing points FilesRoot at its own folder instead.
        Server.FilesRoot = Path.Combine(AppContext.BaseDirectory, "files");
        Application.persistentDataPath = persistent;
        Scene.UIRoot();
        Scene.Add<TexDataLoader>("TexDataLoader");
    }

    private static EventBannerInfo Banner(int id, string file)
    {
        // For example, Banner(1, "event_01.png") asks the server for FileURL +
        // "banner/event_01.png".
        return new EventBannerInfo { id = id, imageUrl = ServerSetting.Load().FileURL + "banner/" + file };
    }

    private static bool Download(BannerUtil util, params EventBannerInfo[] banners)
    {
        bool done = false;
        // DownloadEventBanner returns false when nothing needs fetching, and the assertion below
        // then skips waiting for a callback that this test never expects.
        bool downloads = util.DownloadEventBanner(banners.ToList(), i => done = true);
        Assert.True(!downloads || Runner.RunUntil(() => done, 3000));
        return downloads;
    }

    private string BannerFile(int id)
    {
        // Ids are zero-padded to two digits, so id 1 is cached as icon_event_banner_01.png under
        // ICON_BANNER.
        return Path.Combine(persistent, "ICON_BANNER", "icon_event_banner_" + id.ToString("D2") + ".png");
    }

    [Fact]
    public void BannersDownloadOnceAgainWhenTheirUrlChangesAndGoWhenDropped()
    {
        BannerUtil util = Scene.Add<BannerUtil>("BannerUtil");
        Assert.True(Download(util, Banner(1, "event_01.png"), Banner(2, "event_02.png")));
        Assert.Equal(8, util.GetEventBannerTexture(1).width);
        Assert.Equal(2, util.GetEventBannerTexture(2).height);
        Assert.Null(GUIMain.GetUIRoot().GetComponentInChildren<CMDDataDownload>());

        // The write time is kept so the repeated identical request can be shown not to rewrite the
        // cached file.
        DateTime written = File.GetLastWriteTimeUtc(BannerFile(1));
        Assert.False(Download(util, Banner(1, "event_01.png"), Banner(2, "event_02.png")));
        Assert.Equal(written, File.GetLastWriteTimeUtc(BannerFile(1)));

        // Banner 2 now has a new URL, so it is fetched again. Banner 1 is absent from the list, so
        // its texture and its file are both dropped, and the info text file records the new file
        // name.
        Assert.True(Download(util, Banner(2, "event_02b.png")));
        Assert.Equal(6, util.GetEventBannerTexture(2).width);
        Assert.Null(util.GetEventBannerTexture(1));
        Assert.False(File.Exists(BannerFile(1)));
        Assert.Contains("event_02b.png", File.ReadAllText(Path.Combine(persistent, "ICON_BANNER", "event_banner_tex_info_dtVER_0_1.txt")));
    }

    [Fact]
    public void UnreachableBannerBringsTheAlertAndItsRetrySucceedsOnceServed()
    {
        // The served folder starts with an empty banner directory, so the first request for
        // late.png cannot be answered.
        string files = Path.Combine(persistent, "served");
        Directory.CreateDirectory(Path.Combine(files, "banner"));
        Server.FilesRoot = files;
        MstDataUtilResources.Load(() => { });
        BannerUtil util = Scene.Add<BannerUtil>("BannerUtil");
        bool done = false;
        Assert.True(util.DownloadEventBanner(new List<EventBannerInfo> { Banner(5, "late.png") }, i => done = true));
        CMD_Alert alert = null;
        // The assignment inside the condition keeps the alert that was found, for the checks that
        // follow.
        Assert.True(Runner.RunUntil(() => (alert = GUIMain.GetUIRoot().GetComponentInChildren<CMD_Alert>()) != null, 3000));
        Assert.Equal("ダウンロード失敗", alert.Title);

        // Serving the file only after the alert appears makes the retry, and not the first
        // attempt, the one that succeeds.
        File.Copy(Path.Combine(AppContext.BaseDirectory, "files", "banner", "event_01.png"), Path.Combine(files, "banner", "late.png"));
        Vector3 retry = alert.transform.Find("BTN_RETRY").position;
        // A touch that begins and ends on the retry button's position acts as a tap.
        Scene.Touch(retry, retry);
        Assert.True(Runner.RunUntil(() => done, 3000));
        Assert.Equal(3, util.GetEventBannerTexture(5).height);
    }

    [Fact]
    public void LoaderFetchesOnlyWhatIsNotLoadedAndStopsAtTheFirstError()
    {
        TexDataLoader loader = TexDataLoader.Instance();
        string url = ServerSetting.Load().FileURL + "banner/";
        // The first entry is marked loaded already, so the loader must skip it and never write
        // a.png. The third URL names a file the server lacks, so the run must stop there and leave
        // the fourth entry unfetched.
        List<TexInfoData> list = new List<TexInfoData>
        {
            new TexInfoData { Url = url + "event_01.png", allPath = "T", name = "a.png", isLoaded = true },
            new TexInfoData { Url = url + "event_02.png", allPath = "T", name = "b.png" },
            new TexInfoData { Url = url + "none.png", allPath = "T", name = "c.png" },
            new TexInfoData { Url = url + "event_02b.png", allPath = "T", name = "d.png" },
        };
        // The "unset" sentinel tells a success callback that passes null apart from one that has
        // not run yet.
        string error = "unset";
        loader.LoadData(list, e => error = e);
        Runner.RunUntil(() => error != "unset", 3000);
        Assert.Equal("404 Not Found", error);
        Assert.Equal(new[] { true, true, false, false }, list.Select(t => t.isLoaded));
        Assert.False(File.Exists(Path.Combine(persistent, "T", "a.png")));
        Assert.True(File.Exists(Path.Combine(persistent, "T", "b.png")));
        // Progress after the failing run is asserted at 2/3, to three decimal places.
        Assert.Equal(2f / 3, loader.GetProgress(), 3);

        // Pointing the failing entry at an existing file lets the second run fetch only the two
        // entries still unloaded, finish with a null error, and reach progress 1.
        list[2].Url = url + "event_01.png";
        error = "unset";
        loader.LoadData(list, e => error = e);
        Runner.RunUntil(() => error != "unset", 3000);
        Assert.Null(error);
        Assert.Equal(1f, loader.GetProgress());
    }

    [Fact]
    public void TransferCopiesAFoldersFilesByExtensionAndNoneThatIsGone()
    {
        string assets = Path.Combine(persistent, "project", "Assets", "StreamingAssets");
        Directory.CreateDirectory(Path.Combine(assets, "img"));
        File.WriteAllText(Path.Combine(assets, "img", "a.png"), "a");
        File.WriteAllText(Path.Combine(assets, "b.txt"), "b");
        File.WriteAllText(Path.Combine(assets, "c.dat"), "c");
        // Files are copied from subfolders too, keeping their relative paths, and c.dat is left
        // behind because its extension is not listed.
        Downloads.Transfer(assets, "Copied", new[] { ".png", ".txt" });
        Assert.Equal("a", File.ReadAllText(Path.Combine(persistent, "Copied", "img", "a.png")));
        Assert.Equal("b", File.ReadAllText(Path.Combine(persistent, "Copied", "b.txt")));
        Assert.False(File.Exists(Path.Combine(persistent, "Copied", "c.dat")));

        DataTransfer transfer = DataTransfer.Instance();
        // The file info is gathered before b.txt is deleted, so Transfer is handed an entry for a
        // file that is gone. The test expects it to copy a.png and skip the missing file without
        // failing.
        FileInfoData info = transfer.GetFileInfoData(assets, new[] { ".png", ".txt" });
        File.Delete(Path.Combine(assets, "b.txt"));
        transfer.Transfer("Again", info);
        Assert.True(File.Exists(Path.Combine(persistent, "Again", "img", "a.png")));
        Assert.False(File.Exists(Path.Combine(persistent, "Again", "b.txt")));
    }

    [Fact]
    public void DownloadScreenShowsProgressThenAsksForHome()
    {
        GUIMain.FadeBlackReqScreen("UIDownLoad");
        List<string> seen = new List<string>();
        Assert.True(Runner.RunUntil(() =>
        {
            if (GUIScreenDownLoad.instance != null)
            {
                // Each frame records the values of the progress bars whose parent sits left of x
                // 1000, so that both the start value 0 and the end value 1 can be seen.
                seen.AddRange(GUIScreenDownLoad.instance.GetComponentsInChildren<UIProgressBar>()
                    .Where(g => g.transform.parent.localPosition.x < 1000).Select(g => g.value.ToString()));
            }
            return GUIManager.CurrentScreenName == "UIHome";
        }, 3000));
        Assert.Contains("0", seen);
        Assert.Contains("1", seen);
        // Eight bundles with the #CM_ prefix are expected on disk afterwards, and none of that
        // prefix still waiting to be downloaded.
        Assert.Equal(8, Directory.GetFiles(Path.Combine(persistent, "AssetBundles"), "#CM_*").Length);
        Assert.Equal(0, AssetDataMng.Instance().GetDownloadAssetBundleCount("#CM"));
        Assert.Equal(1, AssetDataMng.Instance().GetDownloadAssetBundleCount(string.Empty));
    }
}
