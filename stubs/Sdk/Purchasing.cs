// Stand-in for Unity IAP (UnityEngine.Purchasing) over a store that answers every purchase unpaid.
// Only a test's own call to StandInStore.Pays makes it pay, and then it issues a receipt with a
// transaction id.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.Purchasing
{
    public static class StandInStore
    {
        public static bool Pays;
    }

    public enum ProductType
    {
        Consumable
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public interface IPurchasingModule { }

    public interface IExtensionProvider { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new Product(id));
            return this;
        }
    }

    public class ProductMetadata
    {
        public decimal localizedPrice { get; internal set; }
        public string isoCurrencyCode { get; internal set; }
    }

    public class Product
    {
        internal Product(string id)
        {
            this.id = id;
            // Currency is fixed at JPY and localizedPrice stays 0; Unity IAP fills metadata from
            // the store's product details.
            metadata = new ProductMetadata { isoCurrencyCode = "JPY" };
        }

        internal readonly string id;
        public ProductMetadata metadata { get; private set; }
        public string transactionID { get; internal set; }
        public string receipt { get; internal set; }
    }

    public class ProductCollection
    {
        readonly List<Product> all;

        internal ProductCollection(List<Product> all) { this.all = all; }

        public Product WithID(string id) { return all.FirstOrDefault(p => p.id == id); }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }

        public Product purchasedProduct { get; private set; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, builder.products);
            // Initialization here always succeeds a frame later and OnInitializeFailed is never
            // called; Unity IAP can fail, for example when purchasing is unavailable.
            StandInExecutor.NextFrame(() => listener.OnInitialized(store, store));
        }

        sealed class Store : IStoreController, IExtensionProvider
        {
            readonly IStoreListener listener;

            internal Store(IStoreListener listener, List<Product> all)
            {
                this.listener = listener;
                products = new ProductCollection(all);
            }

            public ProductCollection products { get; private set; }

            public void InitiatePurchase(string productId)
            {
                var product = products.WithID(productId);
                StandInExecutor.NextFrame(() =>
                {
                    if (!StandInStore.Pays || product == null)
                    {
                        Debug.Log("[Store] purchase of " + productId + " declined");
                        listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                        return;
                    }
                    product.transactionID = "GPA." + Guid.NewGuid().ToString("N").Substring(0, 20);
                    // The receipt holds Store, TransactionID and ProductId, with no Payload; Unity
                    // IAP receipts carry the store's own purchase data in Payload.
                    product.receipt = JsonUtility.ToJson(new Receipt { Store = "GooglePlay", TransactionID = product.transactionID, ProductId = productId });
                    Debug.Log("[Store] purchase of " + productId + " paid, transaction " + product.transactionID);
                    if (listener.ProcessPurchase(new PurchaseEventArgs(product)) == PurchaseProcessingResult.Complete) ConfirmPendingPurchase(product);
                });
            }

            public void ConfirmPendingPurchase(Product product)
            {
                // Only logs; in Unity IAP this finishes the store transaction so it is not
                // delivered again.
                Debug.Log("[Store] purchase " + product.transactionID + " confirmed");
            }
        }

        [Serializable]
        sealed class Receipt
        {
            public string Store;
            public string TransactionID;
            public string ProductId;
        }
    }
}
