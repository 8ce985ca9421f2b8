using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // Represents an ad loader client facilitating interactions with the SDK's ad loaders.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// The interface reports only two outcomes of loading: a failure or a custom-template ad.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Loads an ad given the targeting configuration.
        void LoadAd(AdRequest request);
    }
}
