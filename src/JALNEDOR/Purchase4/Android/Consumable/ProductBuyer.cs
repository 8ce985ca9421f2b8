/*
 * Buys one consumable product. The constructor registers the product and starts store setup,
 * OnInitialized starts the purchase, and ProcessPurchase sends the receipt to the server while the
 * purchase stays pending. Any reply from the server confirms the purchase. Result 1 calls success,
 * and every other outcome calls failure, with ErrorType set only for receipt-check outcomes.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using JALNEDOR.Json;

namespace JALNEDOR.Purchase4.Android.Consumable
{
	/// <summary>
	/// 消費型アイテムを1つ購入し、レシートをサーバーで検証してから確定する
	/// </summary>
	public class ProductBuyer : IPurchase, IStoreListener
	{
		readonly string generateId;
		readonly string productId;
		readonly Action<IPurchase> success;
		readonly Action<IPurchase> failure;
		IStoreController controller;

		public CheckReceiptErrorType ErrorType { get; private set; }

		public ProductBuyer(string generateId, string productId, Action<IPurchase> success, Action<IPurchase> failure)
		{
			this.generateId = generateId;
			this.productId = productId;
			this.success = success;
			this.failure = failure;
			var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			builder.AddProduct(productId, ProductType.Consumable);
			UnityPurchasing.Initialize(this, builder);
		}

		public Product GetProduct(string id)
		{
			// Returns null until the store has initialized.
			return controller == null ? null : controller.products.WithID(id);
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			this.controller = controller;
			controller.InitiatePurchase(productId);
		}

		public void OnInitializeFailed(InitializationFailureReason error)
		{
			Debug.Log("【課金】 初期化失敗 : " + error);
			Fail();
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
		{
			Debug.Log("【課金】 購入失敗 : " + reason);
			Fail();
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
		{
			Product product = e.purchasedProduct;
			// 検証が終わるまで確定しない
			new JsonController<CheckReceiptJson>(
				Url.AndroidConsumable,
				json =>
				{
					// The purchase is confirmed even when the receipt is rejected; only a failed
					// request leaves it pending.
					controller.ConfirmPendingPurchase(product);
					if (json.result == 1)
					{
						if (success != null)
						{
							success(this);
						}
					}
					else
					{
						ErrorType = CheckReceiptErrorType.MarketNotIncluded;
						Fail();
					}
				},
				() =>
				{
					ErrorType = CheckReceiptErrorType.CommunicationError;
					Fail();
				},
				"generate_id", generateId,
				"product_id", productId,
				"transaction_id", product.transactionID,
				"receipt", product.receipt
			);
			// Pending makes the store wait for ConfirmPendingPurchase instead of completing the
			// purchase now.
			return PurchaseProcessingResult.Pending;
		}

		void Fail()
		{
			if (failure != null)
			{
				failure(this);
			}
		}
	}
}
