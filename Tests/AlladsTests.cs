using System.Linq;
using System.Reflection;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AlladsTests : Game
{
    const string Unity = "ad Unity Ads video";
    const string AdMob = "ad AdMob interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    const string Chartboost = "ad Chartboost interstitial at Default via AdMob";

    [Fact]
    public void StartReadiesEveryNetwork()
    {
        Open("MainMenu");
        Assert.True(ChartboostSDK.Chartboost.hasInterstitial(CBLocation.Default));
        Assert.True(ChartboostSDK.Chartboost.hasRewardedVideo(CBLocation.Default));
        Assert.True(AppLovin.HasPreloadedInterstitial());
        Assert.Equal("ApplovinListener", AppLovin.listener);
        Assert.True(Advertisement.IsReady());
    }

    // Each call three times over: the network's ad, then what each fallback has left.
    [Theory]
    [InlineData("Admobint", AdMob, AdMob, AdMob)]
    [InlineData("unityAds", Unity)]
    [InlineData("unityWithAdmob", Unity, AdMob, AdMob)]
    [InlineData("unityWithApplovin", Unity, "ad AppLovin interstitial")]
    [InlineData("ApplovinAd", "ad AppLovin interstitial")]
    [InlineData("ChartBoostInt", Chartboost, Chartboost, Chartboost)]
    [InlineData("rewardVideo", "ad Chartboost rewarded video at Default via AdMob", "ad Chartboost rewarded video at Default via AdMob", "ad Chartboost rewarded video at Default via AdMob")]
    public void ShowsAdsInItsOrder(string call, params string[] shown)
    {
        Open("MainMenu");
        for (int i = 0; i < 3; i++)
            typeof(Allads).GetMethod(call).Invoke(Find<Allads>(), null);
        // Only lines starting with "ad " count, and the sequences must match in length as well as
        // in order.
        Assert.Equal(shown, Engine.printed.Where(l => l.StartsWith("ad ")));
    }

    [Fact]
    public void AnswersInAppRequestsAndFollowsInterstitials()
    {
        Open("MainMenu");
        AndroidAdMobController.instance.RequestInApp("coins");
        Assert.Contains("popup In App Request: In App Request for product Id: coins received", Engine.printed);
        Assert.Contains("in-app resolution RESOLUTION_SUCCESS", Engine.printed);

        // The private flag, spelled as the field is.
        var ready = typeof(Allads).GetField("IsInterstisialsAdReady", BindingFlags.NonPublic | BindingFlags.Instance);
        // Loading raises OnInterstitialLoaded and showing raises OnInterstitialOpened; the flag
        // must follow both, set and then cleared.
        AndroidAdMobController.instance.LoadInterstitialAd();
        Assert.True((bool)ready.GetValue(Find<Allads>()));
        AndroidAdMobController.instance.ShowInterstitialAd();
        Assert.False((bool)ready.GetValue(Find<Allads>()));
    }
}
