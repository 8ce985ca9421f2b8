/*
 * Shows a banner ad as soon as it finishes loading, and defers the load until AdManager reports
 * that it is ready. It is the AdLauncher's OnAdLoaded callback that actually displays the banner.
 * The showing flag keeps repeated load callbacks from calling ShowAd again until Close clears it.
 */
using JALNEDOR.Ad;
using UnityEngine;

public class AdBanner : AdEventBase {
    [SerializeField] private AdLauncher adLauncher = null;

    bool showing;

    private void Start()
    {
        if (AdManager.AdStatus == AdStatus.Loaded)
        {
            adLauncher.LoadAd();
        }
        else
        {
            // If ads aren't ready, loading waits for AdManager's OnLoaded event until the banner
            // is destroyed.
            AdManager.OnLoaded += OnAdManagerLoaded;
        }
    }

    private void OnAdManagerLoaded(AdStatus adInformation)
    {
        adLauncher.LoadAd();
    }

    private void OnDestroy()
    {
        AdManager.OnLoaded -= OnAdManagerLoaded;
    }

    public void Show()
    {
        adLauncher.ShowAd();
    }

    public void Close()
    {
        adLauncher.HideAd();
        showing = false;
    }

    /// <summary>
    /// Guarded by showing, so only the first load after Start or Close triggers ShowAd. Show
    /// bypasses this flag entirely.
    /// </summary>
    public override void OnAdLoaded(params object[] args) {
        if (showing) { return; }
        showing = true;
        adLauncher.ShowAd();
    }
    public override void OnAdFailedToLoad(params object[] args) {
    }
    public override void OnAdOpening(params object[] args) {
    }
    public override void OnAdClosed(params object[] args) {
    }
    public override void OnAdLeavingApplication(params object[] args) {
    }
    public override void OnAdRewarded(params object[] args) {
    }
}
