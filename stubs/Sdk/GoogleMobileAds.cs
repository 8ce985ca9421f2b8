// Stand-in for the Google Mobile Ads SDK. Initialisation and every ad load finish a frame after
// they are asked for, and a shown interstitial opens and closes a frame later, since there is no
// one here to close it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class InitializationStatus { }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs { }

    public static class MobileAds
    {
        public static void Initialize(Action<InitializationStatus> initCompleteAction)
        {
            StandInExecutor.NextFrame(() =>
            {
                Debug.Log("[MobileAds] initialised");
                initCompleteAction(new InitializationStatus());
            });
        }
    }

    public abstract class AdView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        protected readonly string adUnitId;
        protected bool loaded;
        bool destroyed;

        protected AdView(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            StandInExecutor.NextFrame(() =>
            {
                if (destroyed) return;
                // A load fails here only for an empty ad unit id and never reaches a network; the
                // SDK requests an ad and can also fail for no fill or network errors.
                if (string.IsNullOrEmpty(adUnitId))
                {
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "Invalid ad unit id" });
                    return;
                }
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        protected void Open(bool closes)
        {
            StandInExecutor.NextFrame(() =>
            {
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                if (closes) StandInExecutor.NextFrame(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
            });
        }

        /// <summary>
        /// Only stops a pending load from reporting and Show from running; the SDK also releases
        /// the native ad view.
        /// </summary>
        public void Destroy() { destroyed = true; loaded = false; }
    }

    public class BannerView : AdView
    {
        readonly AdPosition position;

        public BannerView(string adUnitId, AdPosition position) : base(adUnitId) { this.position = position; }

        public void Show()
        {
            if (!loaded) return;
            Debug.Log("[MobileAds] banner " + adUnitId + " shown at " + position);
        }

        public void Hide() { Debug.Log("[MobileAds] banner " + adUnitId + " hidden"); }
    }

    public class InterstitialAd : AdView
    {
        public InterstitialAd(string adUnitId) : base(adUnitId) { }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("[MobileAds] interstitial " + adUnitId + " shown");
            Open(true);
        }
    }
}
