/*
 * Shows an incentive dialog at most once per process. Start registers DefaultSet as the default
 * incentive handler. The first call fills the dialog texts from IncentiveDto and shows the dialog
 * if Judge passes. Yes calls OpenUrl and Last, closes the dialog and grants a coin or point
 * reward; No only closes it.
 */
using UnityEngine;
using UnityEngine.UI;
using JALNEDOR;
using JALNEDOR.Json;

public class IncentiveManager2 : IncentiveController {
  public static bool Shown = false;

  [SerializeField] GameObject incentiveDialog;
  [SerializeField] Text titleText;
  [SerializeField] Text messageText;
  [SerializeField] Text yesButtonText;
  [SerializeField] Text noButtonText;

  void Start(){
    Incentive.SetDefaultIncentive(DefaultSet);
  }

  void DefaultSet( IncentiveJson ij ){
    // Shown is static, so after the first callback in the process, later ones do nothing. This
    // holds even for other instances and even if Judge failed.
    if(Shown){ return; }
    Shown = true;

    if( Judge() ) {
      ShowDialog( this );
    }
  }

  void ShowDialog( IncentiveController ic ) {
    IncentiveDto i = ic.IncentiveDto;
    titleText.text = i.title;
    messageText.text = i.message;
    yesButtonText.text = i.textOk;
    noButtonText.text = i.textNg;
    incentiveDialog.gameObject.SetActive( true );
  }

  public void Yes() {

    // 承認されたから、アプリ内マーケット誘導
    OpenUrl();

    // 次に付与されるものを設定
    Last();

    incentiveDialog.gameObject.SetActive( false );

    // 仮付与
    GiftItem();
  }

  public void No(){
    incentiveDialog.gameObject.SetActive( false );
  }

  // コインつける
  void GiftItem() {
    // Nothing is granted without a DTO. A type other than Coin or Point adds nothing but is still
    // logged, with an empty label.
    if( IncentiveDto == null ){ return; }

    string printString = string.Empty;
    switch( IncentiveDto.incentiveType ) {
      case IncentiveConst.IncentiveType.Coin:
        // The volume is added to the saved total. For example, a volume of 50 with 100 coins saved
        // gives 150.
        SaveData.CoinCount += IncentiveDto.incentiveVolume;
        printString = "コイン";
        break;
      case IncentiveConst.IncentiveType.Point:
        SaveData.PointCount += IncentiveDto.incentiveVolume;
        printString = "ポイント";
        break;
    }
    Debug.Log("付与:" + printString + " +" + IncentiveDto.incentiveVolume);
  }
}
