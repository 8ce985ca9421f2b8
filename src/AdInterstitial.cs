/*
 * Loads an interstitial ad at startup and shows it on request behind a loading overlay, then runs
 * the caller's callback once the ad closes. Ad callbacks only set flags, and Update acts on them
 * in the next frame by invoking the stored callback and hiding the overlay. If no ad is loaded,
 * Show runs the callback at once instead. A 10 second unscaled timer hides the overlay even if no
 * close event arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JALNEDOR.Ad;
using UnityEngine;

public class AdInterstitial : AdEventBase
{

    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static AdInterstitial Instance = null;

    [SerializeField] private AdLauncher adLauncher = null;

    private bool adReady;
    private bool adLoaded;
    private bool adFailed;
    private bool adClosed;
    private Action adClosedAction;

    bool loadStarted;
    float loadEndTimer = 10.0f;

    private void Start()
    {
        Instance = this;
        Load();
    }

    private void Update()
    {
        if (adLoaded)
        {
            adLoaded = false;
        }
        if (adFailed)
        {
            adFailed = false;
        }
        // Close is handled here rather than in OnAdClosed, so the callback and the overlay change
        // both run inside Update.
        if (adClosed)
        {
            adClosed = false;
            EndActionCheck();
            MainManager.Instance.loadingObject.gameObject.SetActive(false);

        }

        if (loadStarted)
        {
            loadEndTimer -= Time.unscaledDeltaTime;

            if (loadEndTimer < 0)
            {
                MainManager.Instance.loadingObject.gameObject.SetActive(false);
                loadStarted = false;
                Debug.Log("<color=green>終了</color>");
            }
        }
    }

    public void Load()
    {
        adLauncher.LoadAd();
    }

    public void Show()
    {
        Show(null);
    }

    public void Show(Action closedAction = null)
    {
        // Reset to 1 because ShowRoutine's WaitForSeconds runs on scaled time and would never
        // finish while the game is paused at 0.
        Time.timeScale = 1.0f;

        adClosedAction = closedAction;
        if (adReady)
        {
            // Cleared so that a second Show before another OnAdLoaded skips the ad and just runs
            // the callback.
            adReady = false;
            StartCoroutine(ShowRoutine());

        }
        else
        {
            EndActionCheck();
        }
    }

    IEnumerator ShowRoutine()
    {
        loadStarted = true;
        loadEndTimer = 10.0f;
        MainManager.Instance.loadingObject.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        adLauncher.ShowAd();
    }

    /// <summary>
    /// Invokes the stored callback and then clears it, so a later close or Show does not run it
    /// again.
    /// </summary>
    private void EndActionCheck()
    {
        if (adClosedAction != null)
        {
            adClosedAction();
            adClosedAction = null;
        }
    }

    public override void OnAdLoaded(params object[] args)
    {
        adReady = true;
        adLoaded = true;
    }

    public override void OnAdFailedToLoad(params object[] args)
    {
        adFailed = true;
    }

    public override void OnAdOpening(params object[] args)
    {
    }

    public override void OnAdClosed(params object[] args)
    {
        adClosed = true;
    }

    public override void OnAdLeavingApplication(params object[] args)
    {
    }

    public override void OnAdRewarded(params object[] args)
    {
    }
}
