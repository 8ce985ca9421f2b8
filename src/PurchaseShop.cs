/*
 * Drives one coin-pack button in the shop. PurchaseShopManager calls Initialize with the row
 * index, which becomes this button's BillingProductId, along with the pack's sprite, price, coin
 * count and bonus. A click forwards that id to the manager's Purchase. The labels are written in
 * Japanese or English according to Language.NowLanguage, and both branches prefix the price with a
 * yen sign.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PurchaseShop : MonoBehaviour
{
    [SerializeField]
    private PurchaseShopManager purchaseShopManager;
    [SerializeField]
    private PurchaseShopManager.BillingProductId billingProductId;
    private int priceNum;
    private int getNum;
    private int bonusNum;

    [SerializeField]
    private Image image;
    [SerializeField]
    private Text priceNumText;
    [SerializeField]
    private Text getNumText;
    [SerializeField]
    private Text bonusNumText;

    public void Initialize(int index, Sprite sprite, int priceNum,int getNum,int bonusNum)
    {
        // The cast relies on index following the enum order; for example, index 2 gives coin_3.
        billingProductId = (PurchaseShopManager.BillingProductId)index;
        image.sprite = sprite;
        this.priceNum = priceNum;
        this.getNum = getNum;
        this.bonusNum = bonusNum;

        if (Language.NowLanguage == Language.LANGUAGE.Japanese)
        {
            priceNumText.text = "￥" + this.priceNum;
            getNumText.text = "コイン " + this.getNum + "枚";

            bonusNumText.text = "" + this.bonusNum + "枚お得!";
            // A zero bonus hides the badge's parent object, so coin_1 (bonus 0) shows no badge.
            if(bonusNum == 0)
            {
                bonusNumText.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                bonusNumText.transform.parent.gameObject.SetActive(true);
            }
        }
        else
        {
            priceNumText.text = "￥" + this.priceNum;
            getNumText.text = "Coin " + this.getNum + "";

            bonusNumText.text = "" + this.bonusNum + " Bonus!";
            if (bonusNum == 0)
            {
                bonusNumText.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                bonusNumText.transform.parent.gameObject.SetActive(true);
            }
        }

    }
    /// <summary>
    /// If the manager already has a purchase pending, it answers through its failure path instead
    /// of starting another.
    /// </summary>
    public void PurchaseButton()
    {
        purchaseShopManager.Purchase(billingProductId);
    }
}
