/*
 * Shows a store update prompt. DataSet stores the server's version, messages and show/force flags
 * in static fields and raises ShowStart. The next Update of an instance consumes that flag and
 * runs DialogCheck. The dialog opens at most once per process, only when showing is enabled and
 * CompareVersion rates the server version against Application.version as 1. Because the state is
 * static, the data can arrive before any instance exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarketInduction : MonoBehaviour {

  [SerializeField] GameObject dialogObject;
  [SerializeField] GameObject closeButton;
  [SerializeField] Text titleText;
  [SerializeField] Text titleSubText;
  [SerializeField] Text yesButtonText;


  public static bool ShowFlg;
  public static bool MarketUpdateFlg;

  private static string ServerAppMessage = "更新があります";
  private static string ServerAppMessageEN = "There is update data on Google Play.";

  private static string ServerAppVer = "1.0.0";
  public static int AppVersion = 1;

  private static int ServerAppShow;
  private static int ServerAppForce;
  private static int ServerAppVerLower;

  public static bool ShowStart;


  public static void DataSet( string serverAppVer, string serverAppMessage, string serverAppMessageEN, int serverAppShow, int serverAppForce ) {
    ServerAppVer = serverAppVer;
    ServerAppMessage = serverAppMessage;
    ServerAppMessageEN = serverAppMessageEN;
    ServerAppShow = serverAppShow;
    ServerAppForce = serverAppForce;

    ShowStart = true;
  }

  void Update() {
    if(ShowStart) {
      // The flag is cleared before DialogCheck, so each DataSet call triggers exactly one check.
      ShowStart = false;
      DialogCheck();
    }
  }

  public void YesButton(){
    Application.OpenURL( "market://details?id=com.example.tabletennis3d" );
    // YesButton leaves the dialog active; only NoButton hides it.
    MarketUpdateFlg = false;
  }

  public void NoButton() {
    gameObject.SetActive( false );
    MarketUpdateFlg = false;
  }

  // ダイアログ表示確認
  void DialogCheck() {
    titleSubText.text = ServerAppMessage;
    // Every language other than Japanese gets the English message.
    if( Language.NowLanguage != Language.LANGUAGE.Japanese ){
      titleSubText.text = ServerAppMessageEN;
    }


    // ShowFlg stops the dialog from reopening after it has been shown once. ServerAppShow must be
    // exactly 1 for the dialog to appear.
    if(
      ShowFlg == false &&
      ServerAppShow == 1 &&
      JALNEDOR.ApplicationExtensions.CompareVersion(
        ServerAppVer, Application.version
      ) == 1
    ) {

      dialogObject.gameObject.SetActive( true );
      ShowFlg = true;
      MarketUpdateFlg = true;
      titleSubText.text = ServerAppMessage;
      if( Language.NowLanguage != Language.LANGUAGE.Japanese ){
        titleSubText.text = ServerAppMessageEN;
      }
      Debug.Log( "【アプリ情報】 更新あり" );
    } else {
      Debug.Log( "【アプリ情報】 最新版" );
    }

    // A ServerAppForce of 0 lets the player close the dialog; any other value hides the close
    // button. This runs whether or not the dialog was opened above.
    if(ServerAppForce == 0 ) {
      closeButton.gameObject.SetActive( true );
    } else {
      closeButton.gameObject.SetActive( false );
    }
  }
}
