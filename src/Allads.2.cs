using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;

public class Allads : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
		ChartBoostInt ();
	}

	public void ChartBoostInt() {
		Chartboost.didFailToLoadInterstitial += (CBLocation location, CBImpressionError error) => {
			Debug.Log("didFailToLoadInterstitial: " + location + " Error: " + error);
		};
		
		Chartboost.didFailToLoadRewardedVideo += (CBLocation location, CBImpressionError error) => {
			Debug.Log("didFailToLoadInterstitial: " + location + " Error: " + error);
		};
		
		Chartboost.cacheRewardedVideo(CBLocation.Default);
		Chartboost.cacheInterstitial (CBLocation.Default);

			
	}

	// Update is called once per frame
	void Update () {

	}

	public void unityWithAdmob(){
		#if UNITY_EDITOR
		print ("daaaaattttaaaa222222222");
		
		
		if (Chartboost.hasInterstitial (CBLocation.Default)) {

			
			Chartboost.showInterstitial (CBLocation.Default);
		} else {
			Chartboost.cacheInterstitial (CBLocation.Default);

		}
		#endif
	}

	public void rewardVideo(){
		#if UNITY_EDITOR
		print ("daaaaattttaaaa");
		
		
		if (Chartboost.hasRewardedVideo (CBLocation.Default)) {
			
			
			Chartboost.showRewardedVideo (CBLocation.Default);
		} else {
			Chartboost.cacheRewardedVideo (CBLocation.Default);
			print ("notvideo");
		}
		#endif
	}
}
