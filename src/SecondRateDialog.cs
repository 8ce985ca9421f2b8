/*
 * Runs a short satisfaction survey chain. Initialize opens the first dialog when the saved count
 * has reached the server maximum, win is 0, the feature is on and the survey has not been offered
 * before; it then marks the survey as offered. A yes leads to the rate dialog. A no leads to a
 * feedback form, whose non-empty text is sent to the server before a third dialog appears. Start
 * sets the question texts in Japanese or English.
 */
using UnityEngine;
using UnityEngine.UI;
using JALNEDOR;
using JALNEDOR.FeedBack;
using JALNEDOR.Json;

public class SecondRateDialog : MonoBehaviour {
  [SerializeField] GameObject dialog1;
  [SerializeField] GameObject dialog2;
  [SerializeField] GameObject dialog3;
  [SerializeField] GameObject rateDialog;
  [SerializeField] InputField inputField;

  [SerializeField] Text secondRateMeesageText;
  [SerializeField] Text secondRateButtonYText;
  [SerializeField] Text secondRateButtonNoText;

  public static int     ServerSecondRateUseFlg      = 1;
  public static int     ServerSecondRateCountMax    = 3;

  public static string  secondRateMeesageString     = "卓球を\n楽しんで頂けてますか？";
  public static string  secondRateButtonYString     = "はい";
  public static string  secondRateButtonNoString    = "あんまり";

  public static string  secondRateMeesageStringEN   = "Do you enjoy table tennis?";
  public static string  secondRateButtonYStringEN   = "Yes";
  public static string  secondRateButtonNoStringEN  = "No";

  public static string  secondRateMeesageStringCN   = "您使用得还开心吗？";
  public static string  secondRateButtonYStringCN   = "是";
  public static string  secondRateButtonNoStringCN  = "不太开心";




  public bool Initialize( int win ) {
    // Counts below ServerSecondRateCountMax return false. With the default of 3, the saved count
    // must be at least 3.
    if( SaveData.SecondAppRateCount < ServerSecondRateCountMax ) {
      return false;
    }

    // Only a win value of 0 passes this check.
    if( win != 0 ) { return false; }
    if( ServerSecondRateUseFlg == 0 ) { return false; }

    if( SaveData.SecondAppRateFlg == 1 ) { return false; }

    // The flag is set before the dialog is shown, so later calls return false even if the player
    // never answers.
    SaveData.SecondAppRateFlg = 1;
    dialog1.gameObject.SetActive( true );

		return true;
  }

	void Start() {
    if( Language.NowLanguage == Language.LANGUAGE.Japanese ) {
      secondRateMeesageText.text = secondRateMeesageString;
      secondRateButtonYText.text = secondRateButtonYString;
      secondRateButtonNoText.text = secondRateButtonNoString;
    }else{
      // Every language other than Japanese gets the English text.
      secondRateMeesageText.text = secondRateMeesageStringEN;
      secondRateButtonYText.text = secondRateButtonYStringEN;
      secondRateButtonNoText.text = secondRateButtonNoStringEN;
    }

	}

  public void DialogPositive1() {
    dialog1.gameObject.SetActive( false );
    rateDialog.gameObject.SetActive( true );
	}

  public void Dialognegative1() {
    dialog1.gameObject.SetActive( false );
    dialog2.gameObject.SetActive( true );
  }

  public void DialogPositive2() {
    // Empty input keeps dialog2 open and sends nothing.
    if( string.IsNullOrEmpty( inputField.text ) ) {
      return;
    }

    dialog2.gameObject.SetActive( false );
    dialog3.gameObject.SetActive( true );

    // No callbacks are passed, so dialog3 appears whether or not the send succeeds.
    FeedBackManager.Send(
      SaveData.GenerateId, (int)FeedBack.FeedBackType.HYOUKA, inputField.text, Application.version
    );
  }

  public void Dialognegative2() {
    dialog2.gameObject.SetActive( false );
  }

  public void DialogPositive3() {
    dialog3.gameObject.SetActive( false );
  }

  public void DialogDebugButton() {
    // Opens dialog1 directly, bypassing every Initialize check and leaving SecondAppRateFlg
    // unchanged.
    dialog1.gameObject.SetActive( true );
  }
}
