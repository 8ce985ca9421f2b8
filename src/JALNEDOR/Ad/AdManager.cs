/*
 * Starts the mobile ads SDK and tracks its state. The state stays Loading until the SDK's callback
 * sets it to Loaded and raises OnLoaded for any subscribers.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace JALNEDOR.Ad
{
	/// <summary>
	/// 広告SDKの初期化と状態
	/// </summary>
	public static class AdManager
	{
		public static AdStatus AdStatus { get; private set; }

		/// <summary>
		/// 初期化が終わった時に呼ばれる
		/// </summary>
		public static event Action<AdStatus> OnLoaded;

		public static void Initialize()
		{
			AdStatus = AdStatus.Loading;
			MobileAds.Initialize(initStatus =>
			{
				AdStatus = AdStatus.Loaded;
				Debug.Log("【広告】 初期化完了");
				if (OnLoaded != null)
				{
					OnLoaded(AdStatus);
				}
			});
		}
	}
}
