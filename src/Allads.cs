/*
 * Initializes several ad networks at Start and exposes public methods that other scripts call to
 * show an interstitial. Chartboost and AppLovin preload interstitials at startup, and Unity Ads is
 * initialized with a game ID. The AdMob controller gets unit IDs, targeting data and event
 * handlers. The combined methods try Unity Ads first and fall back to AdMob or AppLovin when no
 * Unity ad is ready. The AdMob loaded event sets IsInterstisialsAdReady to true, and the opened
 * event sets it to false.
 */
using UnityEngine;
using CB = ChartboostSDK;
using UnityEngine.Advertisements;

public partial class Allads : MonoBehaviour {

    // Here is your unit's ID.
    private const string MY_BANNERS_AD_UNIT_ID = "YOUR_ADMOB_BANNER_UNIT_ID";
    private const string MY_INTERSTISIALS_AD_UNIT_ID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

    private bool IsInterstisialsAdReady;
    GoogleMobileAdBanner banner1;
    GoogleMobileAdBanner banner2;
    private bool autocache = true;
// Use this for initialization
void Start () {

     
        CB.Chartboost.setAutoCacheAds(autocache);
        CB.Chartboost.setMediation(CB.CBMediation.AdMob, "1.0");
        // Caching the default-location interstitial here lets ChartBoostInt show it later without
        // a separate load.
        CB.Chartboost.cacheInterstitial(CB.CBLocation.Default);
        ChartBoostSetup();
        AppLovin.InitializeSdk();
         // Preloading lets ApplovinAd and unityWithApplovin check HasPreloadedInterstitial before
         // showing.
         AppLovin.PreloadInterstitial();

AppLovin.SetUnityAdListener( "ApplovinListener" );
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");


        AndroidAdMobController.instance.Init(MY_BANNERS_AD_UNIT_ID);
        AndroidAdMobController.instance.Init(MY_INTERSTISIALS_AD_UNIT_ID);
        AndroidAdMobController.instance.SetInterstisialsUnitID(MY_BANNERS_AD_UNIT_ID);
        AndroidAdMobController.instance.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);

        AndroidAdMobController.instance.SetGender(GoogleGender.Male);
        AndroidAdMobController.instance.AddKeyword("game");
        AndroidAdMobController.instance.SetBirthday(1989, AndroidMonth.MARCH, 18);    
        AndroidAdMobController.instance.TagForChildDirectedTreatment(false);

        // These handlers keep IsInterstisialsAdReady in step with the AdMob interstitial and
        // answer in-app requests raised from ads.
        AndroidAdMobController.instance.OnInterstitialLoaded += OnInterstisialsLoaded;
        AndroidAdMobController.instance.OnInterstitialOpened += OnInterstisialsOpen;
        AndroidAdMobController.instance.OnAdInAppRequest += OnInAppRequest;


    }

/// <summary>
/// Shows the AppLovin interstitial only when one is preloaded; otherwise it does nothing.
/// </summary>
public void ApplovinAd() {
     
            if ( AppLovin.HasPreloadedInterstitial())
            AppLovin.ShowInterstitial();
}

    // Update is called once per frame

    void Update(){
    }


    
    public void Admobint()
    {
        StartInterstitialAd();
    }

    public void unityAds()
    {
        if(Advertisement.IsReady()){
            Advertisement.Show(); 
        }
    }
    /// <summary>
    /// Tries Unity Ads first, and starts an AdMob interstitial if no Unity ad is ready.
    /// </summary>
    public void unityWithAdmob()
    {
        if(Advertisement.IsReady()){
            Advertisement.Show(); 
        }
        else
        {
            StartInterstitialAd();
        }
    }

    public void ChartBoostInt()
    {
      CB.Chartboost.showInterstitial(CB.CBLocation.Default);
    }

    /// <summary>
    /// Same fallback as unityWithAdmob, but with AppLovin, which is skipped silently when nothing
    /// is preloaded.
    /// </summary>
    public void unityWithApplovin()
    {
        if(Advertisement.IsReady()){
            Advertisement.Show(); 
        }
        else{
             if ( AppLovin.HasPreloadedInterstitial())
            AppLovin.ShowInterstitial();
        }
    }

    private void StartInterstitialAd()
    {        
        AndroidAdMobController.instance.StartInterstitialAd();
    }  

    private void LoadInterstitialAd()
    {
        AndroidAdMobController.instance.LoadInterstitialAd();
    }

    private void ShowInterstitialAd()
    {     
        AndroidAdMobController.instance.ShowInterstitialAd();
    }

    private void OnInterstisialsLoaded() {
        IsInterstisialsAdReady = true;
        
    }

    private void OnInterstisialsOpen() {
        IsInterstisialsAdReady = false;       
    }

    /// <summary>
    /// Shows a popup naming the product, then reports the request to AdMob as resolved
    /// successfully.
    /// </summary>
    void OnInAppRequest(string productId) {
        AN_PoupsProxy.showMessage("In App Request", "In App Request for product Id: " + productId + " received");
        AndroidAdMobController.instance.RecordInAppResolution(GADInAppResolution.RESOLUTION_SUCCESS);


    }


}
