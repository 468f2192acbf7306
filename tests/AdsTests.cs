using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The ads test screen: each GamePlay button reaches the AdsHandler set up in the scene.</summary>
public class AdsTests : GameTest
{
    [Fact]
    public void StartLoadsEveryAdAndEachButtonShowsOne()
    {
        InOrder(Type("wait 0.1"),
            "AdMob: banner test-banner shown at BOTTOM_CENTER",
            "AdMob: interstitial test-interstitial loaded",
            "Chartboost: interstitial at Default cached",
            "Unity Ads: initialized with game id 'test-unity-game' in test mode",
            "Chartboost: more apps at Default cached",
            "AppLovin: interstitial cached");
        InOrder(Type("send Ads MyBanner\nsend Ads HideMyBanner\nsend Ads MyInteristial\nsend Ads ShowChartBoost\nsend Ads ShowMoreGames\n"
                + "send Ads UnityAds\nsend Ads LoadUnityAds\nsend Ads ShowApplovinIntestitial"),
            "AdMob: banner test-banner shown at BOTTOM_CENTER",
            "AdMob: banner removed",
            "AdMob: interstitial test-interstitial shown",
            "handler onAdmobEvent---onAdClosed",
            // The closed event loads the next one.
            "AdMob: interstitial test-interstitial loaded",
            "Chartboost: interstitial at Default shown",
            "Chartboost: more apps at Default shown",
            "Unity Ads: ad shown",
            "Unity Ads: initialized with game id 'test-unity-game' in test mode",
            "AppLovin: interstitial shown");
        // The one preloaded AppLovin interstitial is used.
        Assert.DoesNotContain("AppLovin", Type("send Ads ShowApplovinIntestitial"));
    }

    [Fact]
    public void MixingPlayedOnItsOwnGetsAHandlerThatStarts()
    {
        // With no ads screen before it, Scene1 asks for the handler, and one is made and started.
        Engine.Reset();
        Assert.Contains("AdMob: banner  shown at BOTTOM_CENTER", Type("load 1\nwait 0.1"));
    }

    [Fact]
    public void BannerGoesWhereTheInspectorSays()
    {
        Get<AdsHandler>("Ads").bannerPositionTop = true;
        Assert.Contains("AdMob: banner test-banner shown at TOP_CENTER", Type("wait 0.1"));
        Assert.Contains("AdMob: banner test-banner shown at TOP_CENTER", Type("send Ads MyBanner"));
    }

    [Fact]
    public void InterstitialIsShownWhenReadyElseOnlyLoaded()
    {
        // Before the handler's Start has loaded one, none is ready.
        string printed = Type("send Ads MyInteristial");
        Assert.Contains("AdMob: interstitial  loaded", printed);
        Assert.DoesNotMatch("interstitial .*shown", printed);
        Assert.Contains("AdMob: interstitial test-interstitial shown", Type("send Ads MyInteristial"));
    }

    [Fact]
    public void RewardedVideoSaysWhetherItWasWatched()
    {
        Type("wait 0.1");
        Assert.Contains("no i not show.", Type("send Ads ShowResult"));
        Advertisement.testResult = ShowResult.Failed;
        Assert.Contains("no i not show.", Type("send Ads ShowResult"));
        Advertisement.testResult = ShowResult.Finished;
        Assert.Contains("yes it show.", Type("send Ads ShowResult"));
        // Without a game id no video is ready, and nothing is said.
        Get<AdsHandler>("Ads").UnityAndroid = "";
        Assert.DoesNotContain("show.", Type("send Ads LoadUnityAds\nsend Ads ShowResult"));
    }
}
