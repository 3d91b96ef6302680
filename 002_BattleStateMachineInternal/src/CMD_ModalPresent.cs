/*
 * Runs a modal present box that lists pending prizes from the server, switches to a
 * receive-history view, claims every prize at once and then reports what was received. Opening
 * calls the list API and then the history API from a coroutine, and shows the dialog only when
 * both succeed; otherwise it closes. Claiming all is a chain of callbacks: TapAllPresentGet
 * snapshots the current list, GotAllPresentsReceive matches the server's returned receive IDs
 * against that snapshot to total amounts per asset category, and GetPresent refetches the list,
 * shows the summary and redraws. Static properties hold the latest API responses, copied from
 * DataMng after each call. Closing reloads player, soul, monster and my-page data before the base
 * close runs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using static GameWebAPI;

public class CMD_ModalPresent : CMD
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it refers to the open dialog only while one
    /// exists.
    /// </summary>
    public static CMD_ModalPresent instance;
    public GameObject partParent;
    [SerializeField] private GameObject partPresent;
    [SerializeField] private GameObject partPresentHistry;
    /// <summary>
    /// Fetched in SetCommonUI; LoadGiftDisplay and LoadHistryDisplay use it, so SetCommonUI has to
    /// run before either of them, as BoxShow, ShowHistory and OtherCleanView do.
    /// </summary>
    private GUISelectPresentPanel csPartParent;
    private string title = string.Empty;

    private string titleSub
        = string.Empty;

    public GameObject goTITLE;
    public GameObject goTITLE_SUB;
    public GameObject goTITLE_ZERO;
    public GameObject goAllGetButton;

    private UILabel titleLabel;
    private UILabel subTitleLabel;
    private UILabel noPresentMessageLabel;

    /// <summary>
    /// Every receiveId in the list before a claim-all, joined with no separator; it is compared
    /// with afterGetPrizeID to set numLimitBreak.
    /// </summary>
    [SerializeField]
    private string beforeGetPrizeID;
    /// <summary>
    /// The receive IDs the server reported as received, joined the same way as beforeGetPrizeID.
    /// </summary>
    [SerializeField]
    private string afterGetPrizeID;
    /// <summary>
    /// Picks the dialog in PresentGetDialog: 1 and 2 show over-capacity messages, and any other
    /// value falls through to the normal receipt message.
    /// </summary>
    public int numLimitBreak;
    
    public static RespDataMA_GetMonsterM.MonsterM[] pMonsterList;

    public MstDataUtilSoul mduSO;

    /// <summary>
    /// Snapshot of the prize list in the same order as beforeGetPrizeID, so GotAllPresentsReceive
    /// can walk it in step with the joined ID string.
    /// </summary>
    private List<RespDataPR_PrizeData.PrizeData> candidateGetPres =
        new List<RespDataPR_PrizeData.PrizeData>();
    /// <summary>
    /// Indexed directly by assetCategoryId; zeroed before each tally, and every entry above zero
    /// becomes one line of the claim-all summary.
    /// </summary>
    private int[] getPrizeSumNumMemory = new int[15];              // 15=アセットID数
    private string gotOneRowPresentFormat = "{0} × {1}";
    /// <summary>
    /// Selects which view ChangeHistryBox builds next: true builds the box and clears the flag,
    /// false builds the history and sets it. Show sets it to true, so the first build is the box.
    /// </summary>
    private bool viewBox;
    [SerializeField]
    private UILabel changeBtnTXT;
    /// <summary>
    /// Set by TapAllPresentGet and cleared at the end of PresentGetDialog; while set, the
    /// per-category totals are shown instead of GotOnePresentMesage.
    /// </summary>
    private bool tapAllPresentGetFlg;

    public static RespDataPR_PrizeData Data
    {
        get;
        set;
    }

    public static RespDataPR_PrizeReceiveIds DataRes
    {
        get;
        set;
    }

    public static RespDataPR_PrizeReceiveHistory DataHistry
    {
        get;
        set;
    }

    /// <summary>
    /// Message shown when a present arrives without the claim-all path; it can be set from outside
    /// but read only here.
    /// </summary>
    public string GotOnePresentMesage { private get; set; }

    /// <summary>
    /// The setter writes the label immediately, so titleLabel must already be cached by Awake.
    /// </summary>
    private string Title
    {
        get
        {
            return title;
        }
        set
        {
            title = value;
            titleLabel.text
                = title;
        }
    }

    /// <summary>
    /// Rebuilt on every read. A null Data, a null count or "0" all give a count of 0; otherwise the
    /// string count is used as is, so "12" gives 未受け取り12件.
    /// </summary>
    private string TitleSub
    {
        get
        {
            //未受け取り件数
            if (Data == null)
            {
                titleSub = string.Format("未受け取り{0}件", 0);
            }
            else
            {
                if (Data.prizeTotalCount != null && Data.prizeTotalCount != "0")
                {
                    titleSub
                    = string.Format("未受け取り{0}件", Data.prizeTotalCount.ToString());
                }
                else
                {
                    titleSub = string.Format("未受け取り{0}件", 0);
                }
            }
            return titleSub;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        instance = this;

        // Each title object must carry a UILabel, because Title, TitleSub and the display loaders
        // write through these cached labels.
        titleLabel
            = goTITLE.GetComponent<UILabel>();
        subTitleLabel
            = goTITLE_SUB.GetComponent<UILabel>();
        noPresentMessageLabel
            = goTITLE_ZERO.GetComponent<UILabel>();

        mduSO = MstDataUtilBase<MstDataUtilSoul>.Instance;
    }

    public override void Show(Action<int> f, float sizeX, float sizeY, float aT)
    {
        // Input stays blocked and the dialog hidden until InitHistryBox has fetched both lists;
        // base.Show is called only once both calls succeed.
        RestrictionInput.StartLoad(RestrictionInput.LoadType.LARGE_IMAGE_MASK_ON);
        HideDLG();
        viewBox = true;
        base.StartCoroutine(InitHistryBox(f, sizeX, sizeY, aT));
    }

    private IEnumerator InitHistryBox(Action<int> f, float sizeX, float sizeY, float aT)
    {
        {
            // Each API result arrives in a callback; the coroutine polls isFinished once per frame
            // until that callback has run.
            bool isFinished = false;
            int result = APIUtil.TASK_ERROR;

            PR_Req_PrizeData req = new PR_Req_PrizeData();
            req.page = 1;

            APIUtil.Instance().API_ExecCommon(
                APIUtil.API_EXEC_TYPE.PR_LIST, req,
              (int idx) =>
              {
                  result = idx;
                  isFinished = true;
              },
              isErrorPopUp: false,
              isPopUpOn: false);

            while (!isFinished)
                yield return null;

            if (result == APIUtil.TASK_SUCCESS)
            {
                // Reset before the second call, so the loop below waits for the history callback
                // and does not return at once on the previous success.
                isFinished = false;
                result = APIUtil.TASK_ERROR;

                PR_Req_PrizeReceiveHistory hist = new PR_Req_PrizeReceiveHistory();
                APIUtil.Instance().API_ExecCommon(
                APIUtil.API_EXEC_TYPE.PR_RECEIVEHISTORY, hist,
              (int idx) =>
              {
                  if (idx == APIUtil.TASK_SUCCESS) 
                  {
                      // Runs inside the history callback while viewBox is still true, so the box
                      // view is built from the prize list loaded by the first call.
                      ChangeHistryBox();
                  }
                  result = idx;
                  isFinished = true;
              },
              isErrorPopUp: false,
              isPopUpOn: false);

                while (!isFinished)
                    yield return null;

                if (result == APIUtil.TASK_SUCCESS)
                {
                    ShowDLG();
                    base.Show(f, sizeX, sizeY, aT);
                }
                else
                {
                    base.ClosePanel(false);
                }
            }
            else
            {
                base.ClosePanel(false);
            }
        }
        // Reached on every path, after either base.Show or ClosePanel, so the load lock from Show
        // is always released.
        RestrictionInput.EndLoad();
    }

    private void ChangeHistryBox()
    {
        if (viewBox)
        {
            Data = DataMng.Instance().RespDataPR_PrizeData;
            BoxShow();
            viewBox = false;
            Title = "プレゼントBOX";
            // The button shows the name of the other view, so the same tap switches back and
            // forth.
            changeBtnTXT.text = "履歴";
            goAllGetButton.SetActive(true);
        }
        else
        {
            DataHistry = DataMng.Instance().RespDataPR_PrizeReceiveHistory;
            ShowHistory();
            viewBox = true;
            Title = "プレゼント履歴";
            changeBtnTXT.text = "戻る";
            goAllGetButton.SetActive(false);
        }
    }

    private void BoxShow()
    {
        AllGetActive();
        SetCommonUI();
        LoadGiftDisplay();
    }

    private void ShowHistory()
    {
        AllGetActive();
        SetCommonUI();
        LoadHistryDisplay();
    }

    private void LoadHistryDisplay()
    {
        subTitleLabel.text = TitleSub;
        //デジモンデーターの取得
        pMonsterList = MasterDataMng.Instance().RespDataMA_MonsterM.monsterM;

        // A null or empty history hides the whole list and leaves only the empty message.
        if (DataHistry == null
            || DataHistry.prizeReceiveHistory.Length == 0)
        {
            noPresentMessageLabel.text = "プレゼント履歴はありません。";
            partParent.SetActive(false);
        }
        else
        {
            csPartParent.selectParts = partPresentHistry;
            noPresentMessageLabel.text = string.Empty;
            partParent.SetActive(true);
            // The history template is active only while AllBuildHistry runs and is hidden again
            // afterwards.
            partPresentHistry.SetActive(true);
            csPartParent.initLocation = true;
            csPartParent.AllBuildHistry(DataHistry);
            partPresentHistry.SetActive(false);
        }
    }

    private void AllGetActive()
    {

        // With Data null the button keeps whatever state it had before.
        if (Data != null)
        {
            //受け取るのが0だったらオールゲットのボタン非活動に

            if (Data.prizeTotalCount != null && Data.prizeTotalCount != "0")
            {
                goAllGetButton.GetComponent<GUICollider>().activeCollider = true;
                goAllGetButton.GetComponent<UISprite>().spriteName = "Common02_Btn_Red";

            }
            else
            {
                goAllGetButton.GetComponent<GUICollider>().activeCollider = false;
                goAllGetButton.GetComponent<UISprite>().spriteName = "Common02_Btn_Gray";
            }


        }

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        instance = null;
    }

    private void SetCommonUI()
    {
        this.csPartParent
            = partParent.GetComponent<GUISelectPresentPanel>();

        // The visible list area is reassigned on every call, so each rebuild uses the same bounds.
        csPartParent.ListWindowViewRect
                = new Rect
        {
            xMin = -445f,
            xMax = 445f,
            yMin = -220f,
            yMax = 230f
        };

    }

    private void LoadGiftDisplay()
    {
        subTitleLabel.text = TitleSub;

        //デジモンデーターの取得
        pMonsterList = MasterDataMng.Instance().RespDataMA_MonsterM.monsterM;

        if (Data == null
            || Data.prizeData.Length == 0)
        {
            noPresentMessageLabel.text = "プレゼントはありません。";
            partParent.SetActive( false );
            partPresent.SetActive( false );
        }
        else
        {
            csPartParent.selectParts = partPresent;
            noPresentMessageLabel.text = string.Empty;
            partParent.SetActive(true);
            partPresent.SetActive(true);
            csPartParent.initLocation = true;
            csPartParent.AllBuild( Data );
            partPresent.SetActive(false);
        }
    }

    /// <summary>
    /// プレゼント一括受け取りボタン押下
    /// </summary>
    private void TapAllPresentGet()
    {
        // Data is reloaded from DataMng so the snapshot below matches the list the server is about
        // to process.
        tapAllPresentGetFlg = true;
        Data
            = DataMng.Instance().RespDataPR_PrizeData;

        // 受け取り前に、DataMng.Instance().RespDataPR_PrizeData をなめて「受け取りID」
        // を作る。作った ID は、candidateGetPres に後で再利用できるように保存しておく。
        beforeGetPrizeID = string.Empty;
        // Cleared so a repeated claim does not carry entries over. Example: IDs "10", "11", "12"
        // give beforeGetPrizeID "101112" and a three-entry snapshot.
        candidateGetPres.Clear();
        foreach (RespDataPR_PrizeData.PrizeData pres in Data.prizeData)
        {
            beforeGetPrizeID += pres.receiveId;
            candidateGetPres.Add(pres);
        }

        PR_Req_PrizeReceiveIds data = new PR_Req_PrizeReceiveIds();
        data.receiveType = 1;
        data.page = "1";

        // The lock is released in GotAllPresentsReceive on failure, or later in GetPresent's
        // callbacks on success.
        RestrictionInput.StartLoad(RestrictionInput.LoadType.LARGE_IMAGE_MASK_ON);
        APIUtil.Instance().API_ExecCommon(
            APIUtil.API_EXEC_TYPE.PR_RECEIVE,
            data,
            GotAllPresentsReceive,
            false,
            false);
    }

    private void GotAllPresentsReceive(int idx)
    {
        if (idx == APIUtil.TASK_SUCCESS)
        {
            DataRes
                = DataMng.Instance().RespDataPR_PrizeReceiveIds;

            PR_Req_PrizeData d
                = new PR_Req_PrizeData();

            // DataRes.prizeReceiveIds に含まれる受け取りIDで
            // DataMng.Instance().RespDataPR_PrizeData をなめて
            // 受け取ったものを候補出しする。
            afterGetPrizeID = string.Empty;
            string prizeIdsTmp = string.Empty;
            // When the loop ends, prizeIdsTmp holds the full joined string, which is then consumed
            // from the front.
            foreach (string resIds in DataRes.prizeReceiveIds)
            {
                afterGetPrizeID += resIds;
                prizeIdsTmp = afterGetPrizeID;
            }

            for (int idx2 = 0; idx2 < this.getPrizeSumNumMemory.Length; idx2++)
            {
                getPrizeSumNumMemory[idx2] = 0;
            }

            int candidateGetPresIndex = 0;
            // Walks the snapshot in order: while the remainder is longer than the current ID and
            // begins with it (Remove(len) keeps only that prefix), the prize amount is added to
            // its category and the prefix is stripped. The index advances on a match or not.
            // Example: "101112" loses "10" and then "11", and the loop stops at "12" because the
            // lengths are equal.
            while (prizeIdsTmp.Length > candidateGetPres[candidateGetPresIndex].receiveId.Length)
            {
                if (candidateGetPres[candidateGetPresIndex].receiveId
                    == prizeIdsTmp.Remove(candidateGetPres[candidateGetPresIndex].receiveId.Length))
                {
                    int assetCategoryId = int.Parse(candidateGetPres[candidateGetPresIndex].assetCategoryId);
                    int assetNum = int.Parse(candidateGetPres[candidateGetPresIndex].assetNum);
                    getPrizeSumNumMemory[assetCategoryId] += assetNum;
                    prizeIdsTmp = prizeIdsTmp.Remove(0, candidateGetPres[candidateGetPresIndex].receiveId.Length);
               }
               else
               {
                    Debug.Log("========= 受け取りリスト計算エラー ========");
               }
                candidateGetPresIndex++;
            }

            {
                // The loop stops once the remainder is no longer than the current ID, so the entry
                // at the stopping index is added here without a comparison; in the example above
                // that is the "12" prize.
                int assetCategoryId = int.Parse(candidateGetPres[candidateGetPresIndex].assetCategoryId);
                int assetNum = int.Parse(candidateGetPres[candidateGetPresIndex].assetNum);
                getPrizeSumNumMemory[assetCategoryId] += assetNum;
            }

            // Identical joined strings are treated as every listed prize having been received; any
            // difference counts as a partial receipt.
            if (beforeGetPrizeID == afterGetPrizeID)
            {
                numLimitBreak = 0;
            }
            else
            {
                numLimitBreak = 1;
            }

            // Refetches the prize list, and GetPresent continues the flow once it returns.
            APIUtil.Instance().API_ExecCommon(
                APIUtil.API_EXEC_TYPE.PR_LIST,
                d,
                GetPresent,
                false,
                false);
        }
        else
        {
            RestrictionInput.EndLoad();
        }
    }

    /// <summary>
    /// プレゼント受け取りボタン押下
    /// </summary>
    public void GetPresent(int idx)
    {
        if (idx == APIUtil.TASK_SUCCESS)
        {
            // Refreshed before the dialog so OtherCleanView redraws from the post-claim list.
            Data
            = DataMng.Instance().RespDataPR_PrizeData;

            PresentGetDialog();

            GameWebAPI.PR_Req_PrizeReceiveHistory d = new GameWebAPI.PR_Req_PrizeReceiveHistory();
            // The history is refetched only to keep it current; a failure closes the panel, and
            // either way this callback releases the lock taken in TapAllPresentGet.
            APIUtil.Instance().API_ExecCommon(
            APIUtil.API_EXEC_TYPE.PR_RECEIVEHISTORY, d,
            (int idx2) =>
            {
                if (idx2 == APIUtil.TASK_SUCCESS)
                {
                    //再生しない
                }
                else
                {
                    base.ClosePanel(true);
                }

                RestrictionInput.EndLoad();
            },
            false, false);
        }
        else
        {
            base.ClosePanel(true);
            RestrictionInput.EndLoad();
        }
    }

    /// <summary>
    /// プレゼント受け取り時の演出
    /// </summary>
    private void PresentGetDialog()
    {
        // Player status is refreshed first, so the header reflects the received prizes while the
        // dialog is shown.
        GUIPlayerStatus.RefreshParams_S();
        if (numLimitBreak == 1)
        {
            PopGetMessageDialog("所持数オーバー", "所持数が上限に達していたためいくつかのプレゼントは\n受け取れませんでした");
        }
        else if (numLimitBreak == 2)
        {
            PopGetMessageDialog("所持数オーバー", "所持数が上限に達していたためプレゼントは\n受け取れませんでした");
        }
        else if (tapAllPresentGetFlg)
        {
            //プレゼントの数のみ一括受け取り
            string labelText = string.Empty;

            // Categories are listed in index order, one line per non-zero total; category 4 is
            // formatted with StringFormat.Cluster and the rest with plain ToString.
            for (int a = 0; a < getPrizeSumNumMemory.Length; a++)
            {
                if (this.getPrizeSumNumMemory[a] > 0)
                {
                    if (!string.IsNullOrEmpty(labelText))
                    {
                        labelText += "\n";
                    }
                    labelText += string.Format(this.gotOneRowPresentFormat, this.GetPresentName(a), (a == 4) ? StringFormat.Cluster(getPrizeSumNumMemory[a]) : this.getPrizeSumNumMemory[a].ToString());
                }
            }

            PopGetMessageDialog("プレゼント受け取り", labelText);
        }
        else
        {
            //プレゼント単一の受け取り
            PopGetMessageDialog("プレゼント受け取り", this.GotOnePresentMesage);
        }

        // Cleared here so a later single receipt shows GotOnePresentMesage instead of stale
        // totals.
        tapAllPresentGetFlg = false;
        OtherCleanView();
    }
    /// <summary>
    /// プレゼント受け取り時の演出メッセージダイアログ
    /// </summary>
    /// <param name="title">ダイアログタイトル</param>
    /// <param name="InfoMes">受け取り時のログ</param>
    private void PopGetMessageDialog(string title, string InfoMes)
    {
        // The result is cast with as, so the dialog must be a CMD_ModalMessage for Title and Info
        // to be set.
        CMD_ModalMessage dialog = GUIMain.ShowCommonDialog(null, "CMD_ModalMessage") as CMD_ModalMessage;
        dialog.Title = title;
        dialog.Info = InfoMes;
    }


    /// <summary>
    /// プレゼントの名前を取得する関数
    /// </summary>
    /// <param name="assetCategoryId">アセットのID（1=デジモン、2=デジストーン等）</param>
    private string GetPresentName(int assetCategoryId)
    {
        string presentName = string.Empty;

        switch(assetCategoryId)
        {
            case 1:
                presentName = "デジモン";
                break;

            case 2:
                presentName = "デジストーン";
                break;

            case 3:
                presentName = "リンクポイント";
                break;

            case 4:
                presentName = "クラスタ";
                break;

            case 6:
                presentName = "アイテム";
                break;

            case 14:
                presentName = "進化素材";
                break;

            case 13:
                presentName = "肉";
                break;

            default:
                // Any category not listed, such as 5, is shown as "???".
                presentName = "???";
                break;
        }

        return presentName;
    }

    private void OtherCleanView()
    {
        SetCommonUI();
        LoadGiftDisplay();
        // TitleSub is read again after LoadGiftDisplay, and AllGetActive then updates the button
        // for the new count.
        subTitleLabel.text = TitleSub;

        AllGetActive();
    }

    public override void ClosePanel(bool animation = true)
    {
        // The lock is held until all four reloads finish and the completion callback runs.
        RestrictionInput.StartLoad(RestrictionInput.LoadType.LARGE_IMAGE_MASK_OFF);
        
        // Each request is added with true, and the whole chain runs as a single task started
        // below.
        APIRequestTask task =
            APIRequestHelper
            .New(
                Singleton<UserDataMng>.Instance.RequestPlayerInfo(), true)
            .Add(
                Singleton<UserDataMng>.Instance.RequestUserSoulData(), true)
            .Add(
                DataMng.Instance().RequestUserMonster(), true)
            .Add(
                DataMng.Instance().RequestMyPageData(), true);
        // When the task finishes, the badge is updated, monster data is refreshed, the lock is
        // released and only then does the base close run with the requested animation flag.
        StartCoroutine( task.Start(
                ()=>
                {
                    // プレゼント顔バッジの状態更新
                    ClassSingleton<FacePresentAccessor>.Instance.facePresent.SetBadgeOnly();

                    //　ネットワークで取得したマスターデータを反映させないと、成長実行時などにデータが古いまま処理されてしまう
                    MonsterDataMng.Instance().RefreshMonsterDataList();

                    RestrictionInput.EndLoad();
                    base.ClosePanel(animation);
                },
                null
                )
            );
    }
}
