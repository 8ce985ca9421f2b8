/*
 * Loads a banner or an interstitial, chosen by the serialized type, and relays the ad's events to
 * the IAdEvent on the same object. Each LoadAd destroys the earlier ad of that type and builds a
 * new one. ShowAd and HideAd act on whatever ad exists, and OnDestroy releases both.
 */
using GoogleMobileAds.Api;
using UnityEngine;

namespace JALNEDOR.Ad
{
	/// <summary>
	/// 広告を読み込み、イベントを同じオブジェクトのIAdEventに渡す
	/// </summary>
	public class AdLauncher : MonoBehaviour
	{
		public enum AdType
		{
			Banner,
			Interstitial
		}

		[SerializeField] string adUnitId;
		[SerializeField] AdType adType;
		[SerializeField] AdPosition adPosition = AdPosition.Bottom;

		BannerView bannerView;
		InterstitialAd interstitialAd;

		public void LoadAd()
		{
			// An IAdEvent must sit on the same object, because every handler calls it without a
			// null check.
			IAdEvent adEvent = GetComponent<IAdEvent>();
			if (adType == AdType.Banner)
			{
				// The old banner is destroyed before it is replaced, so at most one banner view
				// exists per launcher.
				if (bannerView != null)
				{
					bannerView.Destroy();
				}
				bannerView = new BannerView(adUnitId, adPosition);
				bannerView.OnAdLoaded += (sender, args) => adEvent.OnAdLoaded(sender, args);
				bannerView.OnAdFailedToLoad += (sender, args) => adEvent.OnAdFailedToLoad(sender, args);
				bannerView.OnAdOpening += (sender, args) => adEvent.OnAdOpening(sender, args);
				bannerView.OnAdClosed += (sender, args) => adEvent.OnAdClosed(sender, args);
				bannerView.OnAdLeavingApplication += (sender, args) => adEvent.OnAdLeavingApplication(sender, args);
				bannerView.LoadAd(new AdRequest());
			}
			else
			{
				if (interstitialAd != null)
				{
					interstitialAd.Destroy();
				}
				interstitialAd = new InterstitialAd(adUnitId);
				interstitialAd.OnAdLoaded += (sender, args) => adEvent.OnAdLoaded(sender, args);
				interstitialAd.OnAdFailedToLoad += (sender, args) => adEvent.OnAdFailedToLoad(sender, args);
				interstitialAd.OnAdOpening += (sender, args) => adEvent.OnAdOpening(sender, args);
				interstitialAd.OnAdClosed += (sender, args) => adEvent.OnAdClosed(sender, args);
				interstitialAd.OnAdLeavingApplication += (sender, args) => adEvent.OnAdLeavingApplication(sender, args);
				interstitialAd.LoadAd(new AdRequest());
			}
		}

		public void ShowAd()
		{
			if (bannerView != null)
			{
				bannerView.Show();
			}
			// An interstitial is shown only after it has loaded, while a banner is shown whenever
			// one exists.
			if (interstitialAd != null && interstitialAd.IsLoaded())
			{
				interstitialAd.Show();
			}
		}

		public void HideAd()
		{
			if (bannerView != null)
			{
				bannerView.Hide();
			}
		}

		void OnDestroy()
		{
			if (bannerView != null)
			{
				bannerView.Destroy();
			}
			if (interstitialAd != null)
			{
				interstitialAd.Destroy();
			}
		}
	}
}
