/*
 * Fills in and answers a review request dialog. Start takes the title, message and button text
 * from server strings in ServerSave. Each field falls back to built-in text when its server string
 * is null or empty: Japanese for Japanese, US text for every other language. Each button records
 * the answer in SaveData, saves PlayerPrefs and hides the dialog; the positive button also opens
 * the store page.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateDialog : MonoBehaviour {
  [SerializeField] Text titleText;
  [SerializeField] Text messageText;
  [SerializeField] Text rateButtonText;

  string titleStringJP = "レビューのお願い";
  string titleStringUS = "Review";
  string titleStringCN = "请您进行评论";

  string messageStringJP = "少しでもよいアプリになるように\n日々改善をおこなっております。\n★５レビューで応援して頂けると\n開発者一同、大変励みになります";
  string messageStringUS = "Are you playing to enjoy? Please give an evaluation if it is good.";
  string messageStringCN = "我们将不断改善应用程序\n令其变得更好。\n您的5★评价\n是对我们开发团队最好的鼓励";

  string rateButtonStringJP = "評価";
  string rateButtonStringUS = "Rate";
  string rateButtonStringCN = "评价";

  void Start() {
    if( Language.NowLanguage == Language.LANGUAGE.Japanese ) {
      // Each field falls back on its own. A server title with an empty server message shows the
      // server title together with the built-in message.
      if(string.IsNullOrEmpty( ServerSave.RateDialogTitleJP ) == false) {
        titleText.text = ServerSave.RateDialogTitleJP;
      } else {
        titleText.text = titleStringJP;
      }
      if(string.IsNullOrEmpty( ServerSave.RateDialogMessageJP ) == false) {
        messageText.text = ServerSave.RateDialogMessageJP;
      } else {
        messageText.text = messageStringJP;
      }
      if( string.IsNullOrEmpty( ServerSave.RateDialogRateButtonJP ) == false ) {
        rateButtonText.text = ServerSave.RateDialogRateButtonJP;
      } else {
        rateButtonText.text = rateButtonStringJP;
      }
    } else {
      if( string.IsNullOrEmpty( ServerSave.RateDialogTitleUS ) == false ) {
        titleText.text = ServerSave.RateDialogTitleUS;
      } else {
        titleText.text = titleStringUS;
      }
      if( string.IsNullOrEmpty( ServerSave.RateDialogMessageUS ) == false ) {
        messageText.text = ServerSave.RateDialogMessageUS;
      } else {
        messageText.text = messageStringUS;
      }
      if( string.IsNullOrEmpty( ServerSave.RateDialogRateButtonUS ) == false ) {
        rateButtonText.text = ServerSave.RateDialogRateButtonUS;
      } else {
        rateButtonText.text = rateButtonStringUS;
      }

    }
  }

  public void RatePositive() {
    // AppRateFlg is the flag RateDialogTitle.RateCheck tests, so a positive answer here stops the
    // title-screen prompt.
    SaveData.AppRateFlg = 1;
    SaveData.FirstAppRateFlg = 1;    // 初回はスキップする。見た事実が重要。
    // PlayerPrefs is saved immediately, so the flags persist without waiting for a later save.
    PlayerPrefs.Save();
    gameObject.SetActive( false );
    Application.OpenURL( "market://details?id=com.example.tabletennis3d" );
  }

  public void RateNegative() {
    // A negative answer sets the same AppRateFlg as a positive one but does not set
    // FirstAppRateFlg or open the store.
    SaveData.AppRateFlg = 1;
    PlayerPrefs.Save();
    gameObject.SetActive( false );
  }

  public void RateNeutral() {
    // A neutral answer only resets AppRateCount to 0 and leaves AppRateFlg unset, so the player is
    // not marked as having answered.
    SaveData.AppRateCount = 0;
    PlayerPrefs.Save();
    gameObject.SetActive( false );
  }
}
