/*
 * Drives one row of a gift list. Every frame it picks the icon sprite from elementId. A click
 * sends a claim request for this row's id, then hides and greys the row. When the server reports
 * success, it hands the item to the owning window, which reloads its list.
 */
using System.Collections.Generic;
using JALNEDOR;
using UnityEngine;
using UnityEngine.UI;

public class GiftIndex : MonoBehaviour {
  public Text textLabel;
  public Text insertTimeLabel;
  public Text getTimeLabel;
  public Text getCountLabel;
  public Image icon;
  public Image background;
  public GameObject getButton;

  public int id;
  public int presentType;
  public int elementId;
  public int elementVolume;
  public int isPending;
  public bool getFlag;

  private static System.Action cs;
  private Present present = new Present();
  [SerializeField] List<Sprite> presentSpriteList;
  [SerializeField]private GiftWinodw giftWindow;

  private void Start() {
    Text text = null;
    // 受取前だったら
    if( getButton != null ) {
      text = this.getButton.GetComponentInChildren<Text>();
    }

    if( text != null ) {
    }

    IconCheck();
  }

  private void Update() {
    IconCheck();
  }

  /// <summary>
  /// GetGift runs before Hide, so the claim request is already sent by the time the button is
  /// destroyed.
  /// </summary>
  public void OnClick() {
    GetGift();
    Hide();
  }

  private void GetGift() {
    string userId = MainManager.User.GenerateId;
    // Only this row's id is sent. Success goes to GetEnd; failure is only logged.
    present.GetPresent(
      userId,
      new int[]{id},
      GetEnd, ()=>{Debug.Log("失敗");return;}
    );
   this.gameObject.SetActive(false);
  }

  public void Hide(){
    // Both images are set to half brightness and the claim button is removed. The row stays
    // visible but cannot be clicked again, and getFlag records this.
    icon.color = new Color(0.5f, 0.5f, 0.5f, 1f);
    background.color = new Color(0.5f, 0.5f, 0.5f, 1f);
    Destroy(getButton.gameObject);
    getFlag = true;
  }

  private void IconCheck() {
    // elementId is 1-based into presentSpriteList, so elementId 3 picks index 2. A value of 0, a
    // negative value or one past the end of the list leaves the current sprite unchanged.
    if((elementId - 1)  >= 0 && (elementId - 1) < presentSpriteList.Count)
    {
      icon.sprite = presentSpriteList[elementId-1];
    }
  }

  /// <summary>
  /// On success, the item is granted, the row is removed and the gift list is fetched again from
  /// the window.
  /// </summary>
  private void GetEnd(JALNEDOR.Json.JsonBase json) {
    giftWindow.GetItem(presentType, elementId, elementVolume);
    Destroy( this.gameObject );
    giftWindow.ReloadList();
  }
}
