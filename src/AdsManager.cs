/*
 * Static wrapper over two ad SDKs: Heyzap (interstitial, video, incentivized and banner ads) and
 * Unity Monetization (interstitial and rewarded placements). InitializeSDKs starts both SDKs,
 * FetchAds preloads ads, and the Show methods report whether an ad was ready when called. The
 * Heyzap Show methods start the next fetch right after showing. isRewardAdCompleted is state
 * shared by the Heyzap and Unity rewarded paths, so it holds whichever result was written last.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Monetization;

public static class AdsManager
{
    private static string androidGameId = "YOUR_ANDROID_GAME_ID";
    private static string appleGameId = "YOUR_IOS_GAME_ID";
    private static string interstitialPlacementId = "video";
    private static string rewardedPlacementId = "rewardedVideo";
    private static string bannerPlacementId = "Banner";

    public static bool isAdsInitialized = false;
    /// <summary>
    /// Written by ShowRewardedAd and by HandleShowResult; nothing here resets it between ads.
    /// </summary>
    public static bool isRewardAdCompleted = false;
    /// <summary>
    /// Passed as the test-mode argument to Monetization.Initialize.
    /// </summary>
    private static bool isUnityTestAdEnabled = false;

    private static ShowAdFinishCallback m_finishCallback;

    public static void getgdprConsent()
    {
        Dictionary<String, String> gdprConsentDataFromUser = getGdprConsentDataFromUser();
        Heyzap.HeyzapAds.SetGdprConsentData(gdprConsentDataFromUser);
    }

    /// <summary>
    /// Builds a one-entry map with isGdprConsentGiven set to "true"; nothing here asks the user.
    /// </summary>
    private static Dictionary<String, String> getGdprConsentDataFromUser()
    {
        Dictionary<String, String> gdprConsentData = new Dictionary<string, string>();
        gdprConsentData.Add("isGdprConsentGiven", "true");
        return gdprConsentData;
    }

    #region Heyzap
    public static void StartHeyzap()
    {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
    }

    public static void openHeyzapMediationTestSuit()
    {
        Heyzap.HeyzapAds.ShowMediationTestSuite();
    }

    public static void FetchInterstitalAd()
    {
        Heyzap.HZInterstitialAd.Fetch();
    }
    /// <summary>
    /// With nothing loaded it returns false and does not fetch; after a show it queues the next
    /// fetch so a later call can find an ad ready. ShowVideoAd follows the same pattern.
    /// </summary>
    public static bool ShowInterstitialAd()
    {
        if (Heyzap.HZInterstitialAd.IsAvailable())
        {
            Heyzap.HZInterstitialAd.Show();
            FetchInterstitalAd();
            return true;
        }
        else
        {
            return false;
        }
    }

    public static void FetchVideoAd()
    {
        Heyzap.HZVideoAd.Fetch();
    }
    public static bool ShowVideoAd()
    {
        if (Heyzap.HZVideoAd.IsAvailable())
        {
            Heyzap.HZVideoAd.Show();
            FetchVideoAd();
            return true;
        }
        else
        {
            return false;
        }
    }

    public static void FetchRewardedAd()
    {
        Heyzap.HZIncentivizedAd.Fetch();
    }
    /// <summary>
    /// Here the flag only records availability at show time, true when an ad was shown and false
    /// when none was ready, and the return value is that same flag.
    /// </summary>
    public static bool ShowRewardedAd()
    {
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();
            FetchRewardedAd();
            return isRewardAdCompleted = true;
        }
        else
        {
            return isRewardAdCompleted = false;
        }
    }

    /// <summary>
    /// The position is given as the string "top", or "bottom" in ShowBannerAdBottom, through
    /// HZBannerShowOptions.
    /// </summary>
    public static void ShowBannerAdTop()
    {
        Heyzap.HZBannerShowOptions bannerAdTop = new Heyzap.HZBannerShowOptions();
        bannerAdTop.Position = "top";
        Heyzap.HZBannerAd.ShowWithOptions(bannerAdTop);
    }
    public static void ShowBannerAdBottom()
    {
        Heyzap.HZBannerShowOptions bannerAdBottom = new Heyzap.HZBannerShowOptions();
        bannerAdBottom.Position = "bottom";
        Heyzap.HZBannerAd.ShowWithOptions(bannerAdBottom);
    }
    public static void HideBannerAd()
    {
        Heyzap.HZBannerAd.Hide();
    }
    public static void DestroyBannerAd()
    {
        Heyzap.HZBannerAd.Destroy();
    }

    #endregion Heyzap

    #region UnityAds

    public static void InitializeUnityAd()
    {
        // Any platform other than Android or iPhone, such as the editor, keeps this Android id.
        string gameId = androidGameId;

        if (Application.platform == RuntimePlatform.Android)
        {
            gameId = androidGameId;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            gameId = appleGameId;
        }
        Monetization.Initialize(gameId, isUnityTestAdEnabled);
    }

    /// <summary>
    /// Only queries readiness and discards the result.
    /// </summary>
    public static void FetchUnityInterstitalAd()
    {
        Monetization.IsReady(interstitialPlacementId);
    }

    public static bool ShowUnityInterstitalAd()
    {
        if (Monetization.IsReady(interstitialPlacementId))
        {
            ShowAdPlacementContent ad = null;
            // The cast yields null if the placement content is not show-ad content; the method
            // still returns true because readiness alone decides the result.
            ad = Monetization.GetPlacementContent(interstitialPlacementId) as ShowAdPlacementContent;

            FetchUnityInterstitalAd();
            if (ad != null)
            {
                ad.Show();
            }
            return true;
        }
        // When the placement is not ready, readiness is queried again before returning false; the
        // rewarded variant skips this.
        FetchUnityInterstitalAd();
        return false;
    }

    public static void FetchUnityRewardedAd()
    {
        Monetization.IsReady(rewardedPlacementId);
    }

    public static bool ShowUnityRewardedAd()
    {
        if (Monetization.IsReady(rewardedPlacementId))
        {
            ShowAdPlacementContent ad = null;
            // The reward outcome reaches HandleShowResult through this callback, which runs after
            // the ad ends, later than this method's return of true.
            ShowAdCallbacks options = new ShowAdCallbacks
            {
                finishCallback = HandleShowResult
            };
            ad = Monetization.GetPlacementContent(rewardedPlacementId) as ShowAdPlacementContent;

            FetchUnityRewardedAd();
            if (ad != null)
            {
                ad.Show(options);
            }
            return true;
        }
        return false;
    }


    /// <summary>
    /// Finished sets the flag to true and Skipped sets it to false. Failed only logs, so the flag
    /// keeps its earlier value.
    /// </summary>
    private static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                isRewardAdCompleted = true;
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                isRewardAdCompleted = false;
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    #endregion UnityAds

    /// <summary>
    /// Heyzap is started first, then Unity Monetization.
    /// </summary>
    public static void InitializeSDKs()
    {
        StartHeyzap();
        InitializeUnityAd();
    }

    /// <summary>
    /// Preloads the three Heyzap formats, then queries the two Unity placements for readiness.
    /// </summary>
    public static void FetchAds()
    {
        FetchInterstitalAd();
        FetchRewardedAd();
        FetchVideoAd();
        FetchUnityInterstitalAd();
        FetchUnityRewardedAd();
    }
}
