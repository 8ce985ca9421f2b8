/*
 * Holds app settings as static members. The PlayerPrefs-backed properties read their key and
 * return a default when the key is absent; their setters write the key but do not call
 * PlayerPrefs.Save. The plain static fields, including the rate-dialog counts, use flag and
 * Japanese and English texts, reset to their initializers on every run.
 */
using UnityEngine;

public class ServerSave
{
    // DEBUGUI
    const string ServerUrlButtonUse2Save = "ServerUrlButtonUse2Save";
    static public int ServerUrlButtonUse2
    {
        // Returns 0 until a value has been stored.
        get { return PlayerPrefs.GetInt(ServerUrlButtonUse2Save, 0); }
        set { PlayerPrefs.SetInt(ServerUrlButtonUse2Save, value); }
    }
    const string ServerButtonTitleString2Save = "ServerButtonTitleString2Save";
    static public string ServerButtonTitleString2
    {
        // Returns an empty string until a value has been stored; the other string properties here
        // behave the same way.
        get { return PlayerPrefs.GetString(ServerButtonTitleString2Save, string.Empty); }
        set { PlayerPrefs.SetString(ServerButtonTitleString2Save, value); }
    }
    const string ServerButtonTitleStringEN2Save = "ServerButtonTitleStringEN2Save";
    static public string ServerButtonTitleStringEN2
    {
        get { return PlayerPrefs.GetString(ServerButtonTitleStringEN2Save, string.Empty); }
        set { PlayerPrefs.SetString(ServerButtonTitleStringEN2Save, value); }
    }
    const string ServerButtonUrlString2Save = "ServerButtonUrlString2Save";
    static public string ServerButtonUrlString2
    {
        get { return PlayerPrefs.GetString(ServerButtonUrlString2Save, string.Empty); }
        set { PlayerPrefs.SetString(ServerButtonUrlString2Save, value); }
    }
    // DEBUGUI

    /* Rateダイアログの設定項目 */
    static public int RateDialogShowCount = 3;                  // 表示回数
    static public int RateDialogInterval = 3;                   // 表示間隔（ N回目のいずれか）
    static public int RateDialogUse = 0;                     // 利用フラグ
    static public string RateDialogTitleJP = string.Empty;      // ダイアログタイトル（JP）
    static public string RateDialogTitleUS = string.Empty;      // ダイアログタイトル（US）
    static public string RateDialogMessageJP = string.Empty;    // レビューメッセージ（JP）
    static public string RateDialogMessageUS = string.Empty;    // レビューメッセージ（US）
    static public string RateDialogRateButtonJP = string.Empty; // レビュボタン文章（JP）
    static public string RateDialogRateButtonUS = string.Empty; // レビュボタン文章（US）
    static public string RateDialogTitleJP4 = string.Empty;     // ダイアログタイトル（JP）
    static public string RateDialogTitleUS4 = string.Empty;     // ダイアログタイトル（US）
    static public string RateDialogMessageJP4 = string.Empty;   // レビューメッセージ（JP）
    static public string RateDialogMessageUS4 = string.Empty;   // レビューメッセージ（US）
    static public string RateDialogRateButtonJP4 = string.Empty;// レビュボタン文章（JP）
    static public string RateDialogRateButtonUS4 = string.Empty;// レビュボタン文章（US）


    const string TitleRateDialogShowCountSave = "TitleRateDialogShowCountSave";
    static public int TitleRateDialogShowCount
    {
        // Returns 3 when nothing has been stored under this key.
        get { return PlayerPrefs.GetInt(TitleRateDialogShowCountSave, 3); }
        set { PlayerPrefs.SetInt(TitleRateDialogShowCountSave, value); }
    }
    const string TitleRateDialogActiveSave = "TitleRateDialogActiveSave";
    static public int TitleRateDialogActive
    {
        // Returns 1 when the key is absent, so a fresh install reads this setting as 1.
        get { return PlayerPrefs.GetInt(TitleRateDialogActiveSave, 1); }
        set { PlayerPrefs.SetInt(TitleRateDialogActiveSave, value); }
    }
}
