/*
 * Tests ads and in-app purchases after a full boot. The constructor waits until ads are loaded and
 * registration has ended, and keeps MainManager's loading object, which purchases and
 * interstitials show while they work. The ad tests count the shown messages in the log. The shop
 * tests build six purchase buttons from a template and follow a purchase through the store, the
 * receipt check at /AndroidConsumable/ and the coin grant.
 */
using System.Collections.Generic;
using System.Linq;
using JALNEDOR.Ad;
using JALNEDOR.Purchase4;
using JALNEDOR.Purchase4.Android.Consumable;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ShopTests : GameTest
    {
        GameObject spinner;

        public ShopTests()
        {
            Host.Boot();
            spinner = MainManager.Instance.loadingObject;
            // If ads or registration never finish, RunUntil returns false and the constructor's
            // assertion fails, so no test starts half booted.
            Assert.True(Host.RunUntil(() => AdManager.AdStatus == AdStatus.Loaded && MainManager.RegisterEnd));
        }

        AdBanner Banner()
        {
            // The launcher and the banner share one object, and the banner reaches the launcher
            // through its adLauncher field.
            var go = Go("Banner");
            var launcher = Make<AdLauncher>(new { adUnitId = "banner-unit", adType = AdLauncher.AdType.Banner }, go);
            return Make<AdBanner>(new { adLauncher = launcher }, go);
        }

        [Fact]
        public void BannerLoadsAndShowsOnceAndAgainAfterClose()
        {
            var banner = Banner();
            Host.Frames(3);
            // A second LoadAd does not show a banner that is already showing; after Close, the
            // next LoadAd shows it a second time.
            Assert.Equal(1, LogCount("banner banner-unit shown"));
            ((AdLauncher)Field(banner, "adLauncher")).LoadAd();
            Host.Frames(3);
            Assert.Equal(1, LogCount("banner banner-unit shown"));

            banner.Close();
            ((AdLauncher)Field(banner, "adLauncher")).LoadAd();
            Host.Frames(3);
            Assert.Equal(2, LogCount("banner banner-unit shown"));
        }

        [Fact]
        public void BannerStartedBeforeTheAdsAreReadyLoadsOnLoaded()
        {
            // After Initialize the banner shows nothing in its first frame; it is shown once, when
            // the status reads Loaded four frames later.
            AdManager.Initialize();
            Banner();
            Host.Frame();
            Assert.Equal(0, LogCount("banner banner-unit shown"));
            Host.Frames(4);
            Assert.Equal(AdStatus.Loaded, AdManager.AdStatus);
            Assert.Equal(1, LogCount("banner banner-unit shown"));
        }

        [Fact]
        public void InterstitialShowsBehindTheSpinnerAndRunsTheCloseActionOnce()
        {
            var go = Go("Interstitial");
            var launcher = Make<AdLauncher>(new { adUnitId = "interstitial-unit", adType = AdLauncher.AdType.Interstitial }, go);
            var ad = Make<AdInterstitial>(new { adLauncher = launcher }, go);
            Host.Frames(3);
            int closed = 0;
            // The spinner covers the wait: the ad is not shown within 30 frames but is shown by
            // 70. Then the spinner hides and the close action runs once.
            ad.Show(() => closed++);
            Assert.True(spinner.activeSelf);
            Host.Frames(30);
            Assert.Equal(0, LogCount("interstitial interstitial-unit shown"));
            Host.Frames(40);
            Assert.Equal(1, LogCount("interstitial interstitial-unit shown"));
            Assert.False(spinner.activeSelf);
            Assert.Equal(1, closed);

            // A second Show runs the close action at once, without the spinner.
            ad.Show(() => closed++);
            Assert.Equal(2, closed);
            Assert.False(spinner.activeSelf);
        }

        PurchaseShopManager Shop(out GameObject success, out GameObject failure)
        {
            var shown = Go("Success");
            var failed = Go("Failure");
            success = shown;
            failure = failed;
            var list = Go("List");
            var button = Go("Button", true, list);
            var bonus = Txt("Bonus", Go("BonusFrame", true, button));
            PurchaseShopManager manager = null;
            // The button and its bonus frame are wired before the manager, which takes them as
            // purchaseShopButtonOriginal; the button's manager link is set only once the manager
            // exists.
            Host.Build(() =>
            {
                var original = button.AddComponent<PurchaseShop>();
                Wire(original, new { image = Img("Icon", button), priceNumText = Txt("Price", button), getNumText = Txt("Get", button), bonusNumText = bonus });
                manager = Make<PurchaseShopManager>(new { spriteList = Enumerable.Range(0, 6).Select(i => Sprite("coin" + i)).ToList(), purchaseShopButtonOriginal = original, success = shown, failure = failed });
                Host.Set(original, "purchaseShopManager", manager);
            });
            return manager;
        }

        /// <summary>
        /// Counts only buttons whose objects are active.
        /// </summary>
        static List<PurchaseShop> Buttons() { return Host.FindAll<PurchaseShop>().Where(b => b.gameObject.activeSelf).ToList(); }

        static string Text(PurchaseShop shop, string field) { return ((Text)Field(shop, field)).text; }

        [Fact]
        public void ShopBuildsSixButtonsWithPricesInJapaneseAndEnglish()
        {
            var manager = Shop(out _, out _);
            var buttons = Buttons();
            Assert.Equal(6, buttons.Count);
            Assert.Equal("￥240", Text(buttons[0], "priceNumText"));
            Assert.Equal("コイン 100枚", Text(buttons[0], "getNumText"));
            // The first pack has no bonus, so its bonus frame is hidden; the sixth shows 717 extra
            // coins.
            Assert.False(((Text)Field(buttons[0], "bonusNumText")).transform.parent.gameObject.activeSelf);
            Assert.Equal("717枚お得!", Text(buttons[5], "bonusNumText"));

            SaveData.LanguageKey = 1;
            Language.SetLanguage();
            // Turning the manager off and on rebuilds the texts in English. The earlier buttons
            // list reads the new text, so the same buttons are reused.
            manager.gameObject.SetActive(false);
            manager.gameObject.SetActive(true);
            Assert.Equal(6, Buttons().Count);
            Assert.Equal("Coin 205", Text(buttons[1], "getNumText"));
            Assert.Equal("5 Bonus!", Text(buttons[1], "bonusNumText"));
        }

        [Fact]
        public void UnpaidPurchaseFailsAndPaidOneIsCheckedAndGranted()
        {
            Shop(out var success, out var failure);
            SaveData.CoinCount = 10;
            // Coins start at 10 so the grant can be measured. Without payment the spinner shows,
            // then the failure panel appears, the spinner hides and coins stay at 10.
            Buttons()[2].PurchaseButton();
            Assert.True(spinner.activeSelf);
            Assert.True(Host.RunUntil(() => failure.activeSelf));
            Assert.False(spinner.activeSelf);
            Assert.Equal(10, SaveData.CoinCount);

            // Once the store pays, coins grow by GetArray[2]. The server receives one receipt
            // check carrying the user's id and the product name, and each analytics log appears
            // once.
            StandInStore.Pays = true;
            Buttons()[2].PurchaseButton();
            Assert.True(Host.RunUntil(() => success.activeSelf));
            Assert.Equal(10 + PurchaseShopManager.GetArray[2], SaveData.CoinCount);
            var check = Assert.Single(Server.Posts("/AndroidConsumable/"));
            Assert.Equal(SaveData.GenerateId, check["generate_id"]);
            Assert.Equal(PurchaseShopManager.ProductName[2], check["product_id"]);
            Assert.Equal(1, LogCount("[GoogleAnalytics] LogPurchase 2"));
            Assert.Equal(1, LogCount("[AppsFlyer] Purchase"));
            Assert.Equal(1, LogCount("[Adbrix] purchase"));
            Assert.Equal(1, LogCount("confirmed"));
        }

        [Fact]
        public void ReceiptCheckFailuresTellWhy()
        {
            StandInStore.Pays = true;
            IPurchase failed = null;
            // An id the server does not know fails the check with MarketNotIncluded.
            new ProductBuyer("not-registered", PurchaseShopManager.ProductName[0], p => { }, p => failed = p);
            Assert.True(Host.RunUntil(() => failed != null));
            Assert.Equal(CheckReceiptErrorType.MarketNotIncluded, failed.ErrorType);

            var url = JALNEDOR.Url.Instance;
            var purchase4 = Field(url, "_purchase4");
            // Reflection points the consumable check URL at a port with no listener, giving
            // CommunicationError; it is reset to null afterwards so later tests are unaffected.
            var android = purchase4.GetType().GetField("android").GetValue(purchase4);
            android.GetType().GetField("consumable").SetValue(android, "http://localhost:47812");
            failed = null;
            new ProductBuyer(SaveData.GenerateId, PurchaseShopManager.ProductName[0], p => { }, p => failed = p);
            Assert.True(Host.RunUntil(() => failed != null));
            android.GetType().GetField("consumable").SetValue(android, null);
            Assert.Equal(CheckReceiptErrorType.CommunicationError, failed.ErrorType);
            // Across both failed checks the log holds "confirmed" only once.
            Assert.Equal(1, LogCount("confirmed"));
        }
    }
}
