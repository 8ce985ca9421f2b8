namespace GoogleMobileAds.Common
{
    // Provides initialization and settings for Mobile Ads SDK.
    public interface IMobileAdsClient
    {
        // Perform initialization of the Mobile Ads SDK with AdMob app ID.
        void Initialize(string appId);

        // Sets the application's volume.
        void SetApplicationVolume(float volume);

        // Sets whether the application is muted.
        void SetApplicationMuted(bool muted);
    }
}
