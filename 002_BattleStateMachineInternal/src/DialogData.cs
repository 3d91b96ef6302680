/*
 * Plain data containers for dialogs: an AllDialogDataList holds DialogData entries, and each entry
 * carries a title, message text and a list of CharaStillData records for character images and
 * voices.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharaStillData
{
    public string chara;         //キャラ名
    public int eventNo;          //イベント№
    public string still;         //ポップアップ画像名
    public string voice;         //声？
}

public class DialogData
{
    public int id;
    public string part;          //最初にポップスするシーン名
    public string title;          //タイトル
    public string exp;            //説明（メッセージ本文）？
    /// <summary>
    /// Character image and voice records shown with this dialog.
    /// </summary>
    public List<CharaStillData> csdList;
}

public class AllDialogDataList
{
	public List<DialogData> dialogDataList;
}
