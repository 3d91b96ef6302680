/*
 * Global build settings kept in static fields. The static constructor sets the bundle ID and
 * resource URL and then calls init. In release mode init switches to the device language, turns
 * analytics on and debug logging off.
 */
using UnityEngine;

/// <summary>
/// アプリ本体のビルド設定用静的クラス（グローバル変数みたいに扱える) 
/// </summary>
public static class Property
{
    public static string BundleIdentifier;
	public static string ResouceURL;

    public static string SAVE_VERSION = "10001";

    //リリースビルドか否か
    public static bool release = false;

    //言語設定
    public static SystemLanguage language = SystemLanguage.Japanese;
    public static SystemLanguage targetLanguage = SystemLanguage.Japanese;
    public static int LanguageIndex = 0;


    //アナリティクスを仕掛けるか否か(リリースの場合はtrue)
    public static bool analytics = false;

	public static bool debugMax = false ;
    public static bool debugLog = true;

    //複数端末で同時にサーバにアクセスする際に、セーブファイルを分けるためにPlayerIDにくっつける文字列を決める
    public static string SaveVersion()
    {
        // Returns "10001_" with the default SAVE_VERSION.
        return SAVE_VERSION + "_";
    }

    //リリースモードなら本番向けの設定を行うようにする
    public static void init()
    {
        // Nothing changes unless release is true; since release starts false, a later init call is
        // needed after setting it.
        if (Property.release)
        {
            //ログを出力させない
            Property.language = Application.systemLanguage;
            Property.LanguageIndex = 0;
            Property.analytics = true;
            Property.debugLog = false;
        }
    }

	static Property()
	{
	    //アプリケーションのバンドル名（ここに指定したIDを含むデータファイルをアプリが読みに行く）
	    Property.BundleIdentifier = "com.example.RealTime";

		//リソースCDN
		Property.ResouceURL = "https://cdn.example/DL/";

        // Static field initializers run before this body, so release is still false here unless
        // its initializer is changed.
        Property.init();
	}
}
