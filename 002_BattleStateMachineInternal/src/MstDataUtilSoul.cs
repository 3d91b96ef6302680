using UnityEngine;

/// <summary>
/// ソウルのマスターデータの取得を簡易化するユーティリティ
/// </summary>
public class MstDataUtilSoul : MstDataUtilBase<MstDataUtilSoul>
{
    /// <summary>
    /// ソウルカテゴリのカテゴリId
    /// </summary>
    private const int CATEGORY_ID = 14;

    /// <summary>
    /// アイコン名が記載されていない場合に使用する場合に使用するデフォルトのアイコンの名前
    /// </summary>
    public static readonly string DEFFAULT_SOUL_ICON = "none";

    /// <summary>
    /// ソウルのマスターデータをIDから取得する
    /// </summary>
    public GameWebAPI.RespDataMA_GetSoulM.SoulM GetSoulMById(string id)
    {
        // ソウルのマスターデータを取得する
        var soulMList = MasterDataMng.Instance().RespDataMA_SoulM;

        // Linear scan over the whole list on every call; the first entry whose soulId matches wins
        // if IDs repeat.
        foreach (var soulMData in soulMList.soulM)
        {
            // idを参照して、一致していたらソウルのマスターデータを返す
            if (soulMData.soulId == id)
            {
                return soulMData;
            }
        }

        // 取得できなかった場合はnullを返す
        return null;
    }

    /// <summary>
    /// soulのマスターデータをIDから取得する
    /// </summary>
    public GameWebAPI.RespDataMA_GetSoulM.SoulM GetSoulMById(int id)
    {
        return GetSoulMById(id.ToString());
    }

    /// <summary>
    /// ソウルの名前をIDから取得する
    /// ソウルのマスターデータから直接参照
    /// </summary>
    public string GetSoulNameById(string id)
    {
        // An unknown ID gives null, as GetSoulMById does.
        var soulM = GetSoulMById(id);
        return (soulM != null) ? soulM.soulName : null;
    }

    /// <summary>
    /// ソウルの名前をIDから取得する
    /// ソウルのマスターデータから直接参照
    /// </summary>
    public string GetSoulNameById(int id)
    {
        return GetSoulNameById(id.ToString());
    }

    /// <summary>
    /// ソウルのアイコン名をマスターのアイコンIDから取得する
    /// EvolveItemMのマスターデータから直接参照
    /// </summary>
    public string GetSoulIconName(string id)
    {
        // デフォルトのアイコンIDを入れておく
        string soulIconName = DEFFAULT_SOUL_ICON;

        // アイコンIDの入っているIDと一致しない場合だけアイコンを変更する
        if (id != DEFFAULT_SOUL_ICON)
        {
            // Only IDs other than "none" are looked up; "none" is returned unchanged as the
            // default icon name.
            soulIconName = MonsterDataMng.Instance().GetEvolveItemIconPathByID(id);
        }
        return soulIconName;
    }

    /// <summary>
    /// ソウルのアイコン名をマスターのアイコンIDから取得する
    /// EvolveItemMのマスターデータから直接参照
    /// </summary>
    public string GetSoulIconName(int id)
    {
        // Unlike the string overload, this one has no default-icon check and always goes to the
        // lookup.
        return MonsterDataMng.Instance().GetEvolveItemIconPathByID(id.ToString());
    }

    /// <summary>
    /// 指定されたメダルがソウルカテゴリかどうか確認する
    /// </summary>
    public bool IsCategoryIsSoul(string ctgId)
    {
        // int.Parse throws FormatException on non-numeric text and ArgumentNullException on null,
        // so callers must pass a numeric category ID.
        return IsCategoryIsSoul(int.Parse(ctgId));
    }

    /// <summary>
    /// 指定されたメダルがソウルカテゴリかどうか確認する
    /// </summary>
    public bool IsCategoryIsSoul(int ctgId)
    {
        return ctgId == CATEGORY_ID;
    }
}
