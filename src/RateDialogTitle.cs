/*
 * Runs the review request on the title screen. Start fills the dialog texts from the server's
 * title-screen strings, with built-in fallbacks. RateCheck decides whether to open the dialog and
 * returns whether it did. The three buttons record the answer. A static flag allows at most one
 * counted check per process, and the dialog opens once the persisted count reaches the server
 * threshold and no earlier answer is recorded.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateDialogTitle : MonoBehaviour {
  [SerializeField] GameObject rateDialog;

  [SerializeField] Text titleText;
  [SerializeField] Text messageText;
  [SerializeField] Text rateButtonText;

  string titleStringJP = "レビューのお願い";
  string titleStringUS = "Review";

  string messageStringJP = "少しでもよいアプリになるように\n日々改善をおこなっております。\n★５レビューで応援して頂けると\n開発者一同、大変励みになります";
  string messageStringUS = "Are you playing to enjoy? Please give an evaluation if it is good.";

  string rateButtonStringJP = "評価";
  string rateButtonStringUS = "Rate";

  public static bool TitleRateShownFlg = false;

  void Start() {
    if( Language.NowLanguage == Language.LANGUAGE.Japanese ) {
      if( string.IsNullOrEmpty( ServerSave.RateDialogTitleJP4 ) == false ) {
        titleText.text = ServerSave.RateDialogTitleJP4;
      } else {
        titleText.text = titleStringJP;
      }
      if( string.IsNullOrEmpty( ServerSave.RateDialogMessageJP4 ) == false ) {
        messageText.text = ServerSave.RateDialogMessageJP4;
      } else {
        messageText.text = messageStringJP;
      }
      if( string.IsNullOrEmpty( ServerSave.RateDialogRateButtonJP4 ) == false ) {
        rateButtonText.text = ServerSave.RateDialogRateButtonJP4;
      } else {
        rateButtonText.text = rateButtonStringJP;
      }
    } else {
      if( string.IsNullOrEmpty( ServerSave.RateDialogTitleUS4 ) == false ) {
        titleText.text = ServerSave.RateDialogTitleUS4;
      } else {
        titleText.text = titleStringUS;
      }
      if( string.IsNullOrEmpty( ServerSave.RateDialogMessageUS4 ) == false ) {
        messageText.text = ServerSave.RateDialogMessageUS4;
      } else {
        messageText.text = messageStringUS;
      }
      if( string.IsNullOrEmpty( ServerSave.RateDialogRateButtonUS4 ) == false ) {
        rateButtonText.text = ServerSave.RateDialogRateButtonUS4;
      } else {
        rateButtonText.text = rateButtonStringUS;
      }

    }
  }

  public bool RateCheck() {
    // A server value of 0 turns the dialog off without counting the check or using up this
    // process's chance.
    if( ServerSave.TitleRateDialogActive == 0 ) {
      return false;
    }

    if( TitleRateShownFlg == true ) {
      return false;
    }

    // The flag is set before the count test, so even a check that leaves the dialog closed uses up
    // this process's one chance.
    TitleRateShownFlg = true;

    // 回数増やす
    SaveData.TitleAppRateCount++;
    // 既存レート済みフラグが立ってないと評価ダイアログ
    if( SaveData.AppRateFlg == 0 && SaveData.TitleAppRateCount >= ServerSave.TitleRateDialogShowCount ) {
      // With a threshold of 3 and a fresh save, the third counted check raises the count to 3 and
      // opens the dialog. A set AppRateFlg blocks it from then on.
      rateDialog.SetActive( true );
      return true;
    } else {
      return false;
    }
  }

  public void RatePositive() {
    // AppRateFlg is the flag RateCheck tests, so a positive or negative answer ends future
    // title-screen prompts.
    SaveData.AppRateFlg = 1;
    SaveData.FirstAppRateFlg = 1;    // 初回はスキップする。見た事実が重要。
    PlayerPrefs.Save();
    rateDialog.SetActive( false );
    Application.OpenURL( "market://details?id=com.example.tabletennis3d" );
  }

  public void RateNegative() {
    SaveData.AppRateFlg = 1;
    PlayerPrefs.Save();
    rateDialog.SetActive( false );
  }

  public void RateNeutral() {
    // A neutral answer restarts the count from 0. With a threshold of 3, the dialog returns after
    // three more counted checks in later processes.
    SaveData.TitleAppRateCount = 0;
    PlayerPrefs.Save();
    rateDialog.SetActive( false );
  }
}
