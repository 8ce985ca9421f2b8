// Stand-ins for the analytics services: Adbrix (Igaworks) and the Google Analytics and AppsFlyer
// façades. Each records the call with Debug.Log.
using UnityEngine;

namespace IgaworksUnityAOS
{
    public class IgaworksUnityPluginAOS
    {
        public class Adbrix
        {
            public enum Currency
            {
                JP_JPY
            }

            /// <summary>
            /// Nothing reaches the Adbrix service from this stub, unlike the SDK, which reports the
            /// purchase event there.
            /// </summary>
            public static void purchase(string orderId, string productId, string productName, double price, int quantity, Currency currency, string category)
            {
                Debug.Log("[Adbrix] purchase " + orderId + " " + productId + " " + productName + " " + price + " x" + quantity + " " + currency + " " + category);
            }
        }
    }
}

namespace JALNEDOR
{
    public static class GoogleAnalytics
    {
        public static void LogPurchase(int index, string transactionName, string productName, string sku, string price, string quantity, string transactionId, string currencyCode)
        {
            Debug.Log("[GoogleAnalytics] LogPurchase " + index + " " + productName + " " + price + " x" + quantity + " " + transactionId + " " + currencyCode);
        }
    }

    public static class AppsFlyerManager
    {
        public static void Purchase(string currencyCode, string price)
        {
            Debug.Log("[AppsFlyer] Purchase " + price + " " + currencyCode);
        }
    }
}
