/*
 * Runs a two-step point purchase: PurchaseCheck shows the confirmation panel with the chosen
 * amount and cost and keeps them in volume and price. PointPurchase then either spends coins from
 * SaveData and adds points, or shows the not-enough dialog instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointShop : MonoBehaviour
{
    [SerializeField]
    GameObject confirmation;

    [SerializeField]
    Text volumeText;

    [SerializeField]
    Text priceText;

    public int volume;

    public int price;

    [SerializeField]
    GameObject purchaseDialog;

    [SerializeField]
    GameObject notEnoughDialog;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    public void PurchaseCheck(int volume, int price)
    {
        confirmation.SetActive(true);
        volumeText.text = volume.ToString();
        priceText.text = price.ToString();

        // PointPurchase reads these fields, so it has to follow a PurchaseCheck call.
        this.volume = volume;
        this.price = price;
    }
    public void PointPurchase()
    {
        confirmation.SetActive(false);
        // The comparison is strict, so a price equal to the balance still buys: 120 coins with a
        // price of 120 leaves 0 coins.
        if (price > SaveData.CoinCount)
        {
            this.gameObject.SetActive(false);
            notEnoughDialog.SetActive(true);
            return;
        }

        purchaseDialog.SetActive(true);
        SaveData.CoinCount = SaveData.CoinCount - price;
        SaveData.PointCount = SaveData.PointCount + volume;

        JALNEDOR.GameHistory.InsertDiamondUse("ポイント", 1, price, SaveData.CoinCount, volume, string.Empty, null, null);
    }
}
