using System;
using System.Collections.Generic;

/// <summary>
/// 1枚の画像の情報
/// </summary>
public class TexInfoData
{
    /// <summary>
    /// テクスチャID
    /// </summary>
    public int id = -1;

    /// <summary>
    /// URL
    /// </summary>
    public string Url = string.Empty;

    /// <summary>
    /// dlされてきたファイル格納場所(パスだけ)
    /// </summary>
    public string allPath = string.Empty;

    /// <summary>
    /// 名前
    /// </summary>        
    public string name = string.Empty;

    /// <summary>
    /// DLしてきた日時
    /// </summary>
    public DateTime dateTime;

    /// <summary>
    /// ロードしたか
    /// </summary>
    public bool isLoaded;
};

/// <summary>
/// 管理するTexInfoDataの配列
/// </summary>
public class TexInfoDataListC
{
    public List<TexInfoData> texInfoDataList;
};
