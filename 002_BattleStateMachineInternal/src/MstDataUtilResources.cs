/*
 * Loads master data bundled as JSON text assets under Resources/Master, deserializes it with
 * LitJson and stores it on MasterDataMng. Load runs synchronously, so its callback fires after the
 * read has finished.
 */
using System;
using System.Collections;
using UnityEngine;
using LitJson;

public static class MstDataUtilResources
{
    /// <summary>
    /// マスターデータアセットのファイル名配列
    /// ※ファイル名をここに追加する
    /// </summary>
    public static string[] fileNames = new string[] {
        "MessageM",
    };


    /// <summary>
    /// マスターデータアセット（json）を読み込む
    /// </summary>
    /// <param name="onCompleted">読み込みが終了したときに呼ばれるコールバック</param>
    public static void Load(Action onCompleted)
    {
        // The lambda runs inside ReadMasterData before onCompleted below. When the asset is
        // missing it never runs and RespDataMA_MessageM keeps its previous value, but onCompleted
        // still fires.
        ReadMasterData<GameWebAPI.RespDataMA_MessageM>(MstDataUtilResources.fileNames[0], (response) => {
            MasterDataMng.Instance().RespDataMA_MessageM = response;
        });
        onCompleted();
    }

    private static void ReadMasterData<ResponseT>(string fileName, Action<ResponseT> onCompleted) where ResponseT : WebAPI.ResponseData
    {
        var asset = Resources.Load(MstDataUtilResources.GetFilePath(fileName)) as TextAsset;
        if (asset != null) {
            onCompleted(JsonMapper.ToObject<ResponseT>(asset.text));
        }
    }

    /// <summary>
    /// マスターデータアセットをセーブする。現在はファイル不要なので使用できません。
    /// </summary>
    /// <param name="onCompleted">セーブが終了したときに呼ばれるコールバック</param>
    public static void Save(Action onCompleted)
    {
        UnityEngine.Debug.Log("エディターで使用してください");
    }

    private static void StartCoroutine(IEnumerator routine)
    {
        // Runs the coroutine on the GameWebAPI instance, since this static class is not a
        // MonoBehaviour.
        GameWebAPI.Instance().StartCoroutine(routine);
    }
    
    private static string GetFilePath(string fileName)
    {
        // For example, "MessageM" becomes "Master/MessageM"; Resources.Load takes no extension.
        return "Master/" + fileName;
    }
}
