/*
 * Runs the in-app coin shop. On enable it hides the result panels and builds six PurchaseShop
 * buttons from a hidden template, feeding each one the matching entries of the parallel
 * ProductName, PriceArray, GetArray and BonusArray tables. A button click calls Purchase, which
 * shows the shared loading object, remembers the chosen id and creates a ProductBuyer for the
 * user's GenerateId and the product name. ProductBuyer then calls back ProductBuyerSuccess or
 * ProductBuyerFailed. Both callbacks clear _productBuyer and hide the loading object, and success
 * also credits the coins and reports the sale to analytics.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using JALNEDOR.Purchase4;
using JALNEDOR.Purchase4.Android.Consumable;

public class PurchaseShopManager : MonoBehaviour
{
    /// <summary>
    /// All four tables are indexed by BillingProductId. They must keep six entries in the same
    /// order, because Initialize and the callbacks index them with the same number.
    /// </summary>
    public static string[] ProductName = new string[]{
            "com.obveza.tabletennis3d.coin_1",
            "com.obveza.tabletennis3d.coin_2",
            "com.obveza.tabletennis3d.coin_3",
            "com.obveza.tabletennis3d.coin_4",
            "com.obveza.tabletennis3d.coin_5",
            "com.obveza.tabletennis3d.coin_6"
        };
    public static int[] PriceArray = new int[] {
            240,
            480,
            1080,
            2500,
            4800,
            9800
        };
    public static int[] GetArray = new int[] {
            100,
            205,
            470,
            1100,
            2200,
            4800
        };
    /// <summary>
    /// Only shown on the buttons; GetItem credits GetArray alone. Each value is the extra over
    /// coin_1's rate of 100 coins per 240. For example, coin_3 gives 1080 / 240 × 100 = 450, and
    /// 470 − 450 = 20.
    /// </summary>
    public static int[] BonusArray = new int[] {
            0,
            5,
            20,
            58,
            200,
            717
        };

    /// <summary>
    /// Values 0 to 5 index the tables above through an int cast.
    /// </summary>
    public enum BillingProductId
    {
        coin_1,
        coin_2,
        coin_3,
        coin_4,
        coin_5,
        coin_6
    }
    /// <summary>
    /// Set by Purchase before the buyer is created and read again in the success callback to pick
    /// the product that was bought.
    /// </summary>
    private BillingProductId billingProductId;

    public List<Sprite> spriteList;

    [SerializeField]
    private PurchaseShop purchaseShopButtonOriginal;
    [HideInInspector]
    private List<PurchaseShop> purchaseShopButtonList;

    [SerializeField]
    private GameObject success;
    [SerializeField]
    private GameObject failure;

    private bool loadingFlg;
    private float loadingTimer;
    private const float loadingTimeLimit = 10.0f;

    void Update()
    {
        if (loadingFlg)
        {
            // Counts down in unscaled time, so a zero timeScale does not stop it. When it passes
            // zero, the loading object and this shop are both deactivated.
            loadingTimer -= Time.unscaledDeltaTime;
            if (loadingTimer < 0)
            {
                loadingFlg = false;
                MainManager.Instance.loadingObject.gameObject.SetActive(false);
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Every time the shop opens, the result panels are reset before the buttons are refreshed.
    /// </summary>
    void OnEnable()
    {
        if (success != null)
        {
            success.SetActive(false);
        }
        if (failure != null)
        {
            failure.SetActive(false);
        }
        Initialize();
    }

    void Initialize()
    {
        // Buttons are built only once. Later enables reuse them and only refresh their contents.
        if (purchaseShopButtonList == null || purchaseShopButtonList.Count == 0)
        {
            purchaseShopButtonList = new List<PurchaseShop>();

            purchaseShopButtonOriginal.gameObject.SetActive(false);
            for (int i = 0; i < 6; i++)
            {
                PurchaseShop purchaseShop = Instantiate(purchaseShopButtonOriginal);
                purchaseShop.transform.SetParent(purchaseShopButtonOriginal.transform.parent);
                purchaseShop.transform.localScale = purchaseShopButtonOriginal.transform.localScale;
                purchaseShop.transform.position = purchaseShopButtonOriginal.transform.position;
                purchaseShop.gameObject.SetActive(true);

                purchaseShopButtonList.Add(purchaseShop);
            }
        }

        for (int i = 0; i < purchaseShopButtonList.Count; i++)
        {
            // spriteList needs at least six sprites, or this index goes out of range.
            purchaseShopButtonList[i].Initialize(i, spriteList[i], PriceArray[i],GetArray[i],BonusArray[i]);
        }
    }

    void GetItem()
    {
        int addNumber = 0;
        string itemName = string.Empty;

        addNumber = GetArray[(int)billingProductId];
        // For example, a coin_4 purchase adds 1100 coins; the bonus is already included in
        // GetArray.
        SaveData.CoinCount += addNumber;
        itemName = "コイン";


        PlayerPrefs.Save();
    }

    /// <summary>
    /// Non-null while a purchase is pending. Purchase checks it so that only one ProductBuyer
    /// exists at a time.
    /// </summary>
    private ProductBuyer _productBuyer;

    public void Purchase(BillingProductId bpID)
    {
        
        if (_productBuyer == null)
        {
            MainManager.Instance.loadingObject.gameObject.SetActive(true);
            billingProductId = bpID;
            _productBuyer = new ProductBuyer(SaveData.GenerateId, ProductName[(int)billingProductId], ProductBuyerSuccess, ProductBuyerFailed);
        }
        else
        {
            // A request made while another is pending is answered through ProductBuyerFailed with
            // a null purchase, which also sets _productBuyer to null.
            ProductBuyerFailed(null);
        }
    }

    public void ProductBuyerSuccess(IPurchase purchase)
    {
        _productBuyer = null;

        ProductBuyer productBuyer = purchase as ProductBuyer;

        // The product is looked up by the same name that started the purchase, using the id stored
        // in Purchase.
        var product = productBuyer.GetProduct(ProductName[(int)billingProductId]);
        string currencyCode = product.metadata.isoCurrencyCode;
        string transactionID = product.transactionID;

        MainManager.Instance.loadingObject.gameObject.SetActive(false);
        loadingFlg = false;

        if (success != null)
        {
            success.SetActive(true);
        }
        // Coins are credited after the success panel is shown and before the analytics calls.
        GetItem();
        Debug.Log("課金成功");

        // GoogleAnalytics
        JALNEDOR.GoogleAnalytics.LogPurchase(
            (int)billingProductId,
            PurchaseShopManager.ProductName[(int)billingProductId],
            PurchaseShopManager.ProductName[(int)billingProductId],
            PurchaseShopManager.ProductName[(int)billingProductId],
            product.metadata.localizedPrice.ToString(),
            "1",
            transactionID,
            currencyCode
        );

        // 4. AppsFlyerManager
        JALNEDOR.AppsFlyerManager.Purchase(product.metadata.isoCurrencyCode, product.metadata.localizedPrice.ToString());

        // 5.Adbrix
        try
        {
            // This call sends the fixed PriceArray value in yen rather than the store's localized
            // price. Any exception it throws is swallowed, so the coins credited above stay.
            IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.purchase(
                transactionID, //구매에 대한 고유 transaction Id
                PurchaseShopManager.ProductName[(int)billingProductId], //구매 상품 명 / 종류
                billingProductId.ToString(), //구매 상품 번호 / 종류
                PurchaseShopManager.PriceArray[(int)billingProductId], //구매 가격
                1, //구매 수량
                IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.Currency.JP_JPY, //통화
                "coin" //구매품명
            );
        }
        catch
        { }
    }

    /// <summary>
    /// Clears the pending buyer so that a new Purchase can start, and shows the failure panel.
    /// </summary>
    public void ProductBuyerFailed(IPurchase purchase)
    {
        _productBuyer = null;

        MainManager.Instance.loadingObject.gameObject.SetActive(false);
        loadingFlg = false;

        if (failure != null)
        {
            failure.SetActive(true);
        }
        Debug.Log("課金失敗");
    }
}
