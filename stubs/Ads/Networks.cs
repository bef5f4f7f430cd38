// Stand-ins for the Unity Ads, AppLovin and AdMob plug-ins, ad services that are not rebuilt here:
// initialising or preloading makes that network's ad ready, showing one prints it and uses it up.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool ready;

        static Advertisement()
        {
            Engine.resetting += () => ready = false;
        }

        public static void Initialize(string gameId)
        {
            // Ads are ready as soon as Initialize returns in this stub, unlike Unity Ads, which
            // loads in the background and reports ready only once an ad has loaded.
            ready = true;
        }

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show()
        {
            if (!ready)
                return;
            ready = false;
            Engine.Print("ad Unity Ads video");
        }
    }
}

namespace GoogleMobileAds.Api
{
}

public static class AppLovin
{
    static bool initialized;
    static bool preloaded;
    public static string listener;

    static AppLovin()
    {
        Engine.resetting += () => { initialized = preloaded = false; listener = null; };
    }

    public static void InitializeSdk()
    {
        initialized = true;
    }

    public static void PreloadInterstitial()
    {
        preloaded = initialized;
    }

    public static void SetUnityAdListener(string gameObjectName)
    {
        listener = gameObjectName;
    }

    public static bool HasPreloadedInterstitial()
    {
        return preloaded;
    }

    public static void ShowInterstitial()
    {
        if (!preloaded)
            return;
        preloaded = false;
        Engine.Print("ad AppLovin interstitial");
    }
}

public enum GoogleGender
{
    Male
}

public enum AndroidMonth
{
    MARCH = 2
}

public enum GADInAppResolution
{
    RESOLUTION_SUCCESS
}

public class GoogleMobileAdBanner
{
}

public static class AN_PoupsProxy
{
    public static void showMessage(string title, string message)
    {
        Engine.Print("popup " + title + ": " + message);
    }
}

public class AndroidAdMobController
{
    public static AndroidAdMobController instance { get; private set; } = new AndroidAdMobController();
    string unitId;
    bool loaded;
    public GoogleGender gender;
    public string keywords = "";
    public DateTime birthday;
    public bool childDirected;

    public event Action OnInterstitialLoaded;
    public event Action OnInterstitialOpened;
    public event Action<string> OnAdInAppRequest;

    static AndroidAdMobController()
    {
        Engine.resetting += () => instance = new AndroidAdMobController();
    }

    public void Init(string adUnitId)
    {
        unitId = adUnitId;
    }

    public void SetInterstisialsUnitID(string adUnitId)
    {
        unitId = adUnitId;
    }

    public void SetGender(GoogleGender value)
    {
        gender = value;
    }

    public void AddKeyword(string keyword)
    {
        keywords += keyword + " ";
    }

    public void SetBirthday(int year, AndroidMonth month, int day)
    {
        birthday = new DateTime(year, (int)month + 1, day);
    }

    public void TagForChildDirectedTreatment(bool value)
    {
        childDirected = value;
    }

    public void StartInterstitialAd()
    {
        LoadInterstitialAd();
        ShowInterstitialAd();
    }

    public void LoadInterstitialAd()
    {
        loaded = true;
        OnInterstitialLoaded?.Invoke();
    }

    public void ShowInterstitialAd()
    {
        if (!loaded)
            return;
        loaded = false;
        Engine.Print("ad AdMob interstitial " + unitId);
        OnInterstitialOpened?.Invoke();
    }

    // A tap on an in-app purchase ad: the network asks the game for the product.
    public void RequestInApp(string productId)
    {
        OnAdInAppRequest?.Invoke(productId);
    }

    public void RecordInAppResolution(GADInAppResolution resolution)
    {
        Engine.Print("in-app resolution " + resolution);
    }
}
