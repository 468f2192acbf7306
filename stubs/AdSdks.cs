// Stand-ins for the ad services' SDKs: AdMob (namespace admob), Chartboost (ChartboostSDK), Unity Ads
// (UnityEngine.Advertisements) and AppLovin. Plain replacements with only the calls that the scripts
// make: nothing is fetched or shown, each call prints what it would show, and each keeps whether an
// ad is loaded.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace admob
{
    public delegate void AdmobEventHandler(string eventName, string msg);

    public enum AdSize { SmartBanner }

    public enum AdPosition { TOP_CENTER, BOTTOM_CENTER }

    public static class AdmobEvent
    {
        public const string onAdLoaded = "onAdLoaded";
        public const string onAdFailedToLoad = "onAdFailedToLoad";
        public const string onAdClosed = "onAdClosed";
    }

    public class Admob
    {
        internal static Admob instance;
        string bannerId, interstitialId;
        bool interstitialReady;

#pragma warning disable CS0067 // no banner or rewarded video event is raised here
        public event AdmobEventHandler bannerEventHandler;
        public event AdmobEventHandler rewardedVideoEventHandler;
#pragma warning restore CS0067
        public event AdmobEventHandler interstitialEventHandler;

        public static Admob Instance() => instance ?? (instance = new Admob());

        public void setForChildren(bool forChildren) { }
        public void setTesting(bool testing) { }

        public void initAdmob(string bannerId, string interstitialId)
        {
            this.bannerId = bannerId;
            this.interstitialId = interstitialId;
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY) =>
            Debug.Log("AdMob: banner " + bannerId + " shown at " + position);

        public void removeBanner() => Debug.Log("AdMob: banner removed");

        public bool isInterstitialReady() => interstitialReady;

        /// <summary>Makes one ready and raises onAdLoaded.</summary>
        public void loadInterstitial()
        {
            interstitialReady = true;
            Debug.Log("AdMob: interstitial " + interstitialId + " loaded");
            interstitialEventHandler?.Invoke(AdmobEvent.onAdLoaded, "");
        }

        /// <summary>Uses the ready one and raises onAdClosed.</summary>
        public void showInterstitial()
        {
            if (!interstitialReady) return;
            interstitialReady = false;
            Debug.Log("AdMob: interstitial " + interstitialId + " shown");
            interstitialEventHandler?.Invoke(AdmobEvent.onAdClosed, "");
        }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
        public override string ToString() => "Default";
    }

    public static class Chartboost
    {
        internal static readonly HashSet<string> cached = new HashSet<string>();

        public static void CreateWithAppId(string appId, string appSignature) => Debug.Log("Chartboost: started with app " + appId);
        public static void Create() { }
        public static void cacheInterstitial(CBLocation location) => Cache("interstitial", location);
        public static void showInterstitial(CBLocation location) => Show("interstitial", location);
        public static void cacheMoreApps(CBLocation location) => Cache("more apps", location);
        public static void showMoreApps(CBLocation location) => Show("more apps", location);

        static void Cache(string ad, CBLocation location)
        {
            cached.Add(ad + " at " + location);
            Debug.Log("Chartboost: " + ad + " at " + location + " cached");
        }

        /// <summary>A show needs an earlier cache, and uses it.</summary>
        static void Show(string ad, CBLocation location) =>
            Debug.Log("Chartboost: " + ad + " at " + location + (cached.Remove(ad + " at " + location) ? " shown" : " not cached"));
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        internal static bool initialized;

        /// <summary>What a shown video answers: Skipped, unless a test's own call sets it.</summary>
        public static ShowResult testResult = ShowResult.Skipped;

        /// <summary>
        /// Always true in this stub; in Unity Ads it reports whether the running platform supports
        /// ads.
        /// </summary>
        public static bool isSupported => true;

        /// <summary>Ads are ready only after an initialize with a game id.</summary>
        public static void Initialize(string gameId, bool testMode)
        {
            initialized = !string.IsNullOrEmpty(gameId);
            Debug.Log("Unity Ads: initialized with game id '" + gameId + "'" + (testMode ? " in test mode" : ""));
        }

        public static bool IsReady() => initialized;
        public static bool IsReady(string placementId) => initialized;
        public static void Show() => Debug.Log("Unity Ads: ad shown");

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Unity Ads: " + placementId + " shown, " + testResult);
            // This stub answers at once, inside the Show call, with testResult. Unity Ads calls
            // resultCallback later, when the shown ad is closed.
            options.resultCallback?.Invoke(testResult);
        }
    }
}

public static class AppLovin
{
    internal static bool preloaded;

    public static void SetSdkKey(string sdkKey) { }
    public static void InitializeSdk() => Debug.Log("AppLovin: initialized");

    public static void PreloadInterstitial()
    {
        preloaded = true;
        Debug.Log("AppLovin: interstitial cached");
    }

    public static bool HasPreloadedInterstitial() => preloaded;

    public static void ShowInterstitial()
    {
        preloaded = false;
        Debug.Log("AppLovin: interstitial shown");
    }
}
