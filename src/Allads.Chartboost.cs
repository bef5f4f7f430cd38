/*
 * Registers Chartboost load-failure handlers that only log, and pre-caches a rewarded video at the
 * default location; rewardVideo shows that video when one is cached.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;

public partial class Allads : MonoBehaviour {
	

	void ChartBoostSetup() {
		Chartboost.didFailToLoadInterstitial += (CBLocation location, CBImpressionError error) => {
			Debug.Log("didFailToLoadInterstitial: " + location + " Error: " + error);
		};
		
		Chartboost.didFailToLoadRewardedVideo += (CBLocation location, CBImpressionError error) => {
			Debug.Log("didFailToLoadInterstitial: " + location + " Error: " + error);
		};
		
		Chartboost.cacheRewardedVideo(CBLocation.Default);

			
	}

	public void rewardVideo(){
		print ("daaaaattttaaaa");
		
		
		if (Chartboost.hasRewardedVideo (CBLocation.Default)) {
			
			
			Chartboost.showRewardedVideo (CBLocation.Default);
		} else {
			// With nothing cached, it asks for another video to be cached so that a later call can
			// show one.
			Chartboost.cacheRewardedVideo (CBLocation.Default);
			print ("notvideo");
		}
	}
}
