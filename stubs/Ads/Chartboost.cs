// Stand-in for the Chartboost SDK, an ad service that is not rebuilt here: caching makes an ad
// ready, showing one prints it and uses it up (auto-cache readies the next), and showing with
// none cached raises the load-failure event.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBLocation
    {
        Default
    }

    public enum CBImpressionError
    {
        NoAdFound
    }

    public enum CBMediation
    {
        AdMob
    }

    public static class Chartboost
    {
        static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
        static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();
        /// <summary>
        /// Auto-cache starts off in this stub, unlike the Chartboost SDK, where it is on by
        /// default; here a shown ad is replaced only after setAutoCacheAds(true).
        /// </summary>
        static bool autoCache;
        static CBMediation? mediation;

        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;

        static Chartboost()
        {
            Engine.resetting += () =>
            {
                interstitials.Clear();
                rewardedVideos.Clear();
                autoCache = false;
                mediation = null;
                didFailToLoadInterstitial = didFailToLoadRewardedVideo = null;
            };
        }

        public static void setAutoCacheAds(bool autoCacheAds)
        {
            autoCache = autoCacheAds;
        }

        public static void setMediation(CBMediation library, string libraryVersion)
        {
            mediation = library;
        }

        public static void cacheInterstitial(CBLocation location)
        {
            interstitials.Add(location);
        }

        public static bool hasInterstitial(CBLocation location)
        {
            return interstitials.Contains(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            Show(interstitials, location, "interstitial", didFailToLoadInterstitial);
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            rewardedVideos.Add(location);
        }

        public static bool hasRewardedVideo(CBLocation location)
        {
            return rewardedVideos.Contains(location);
        }

        public static void showRewardedVideo(CBLocation location)
        {
            Show(rewardedVideos, location, "rewarded video", didFailToLoadRewardedVideo);
        }

        static void Show(HashSet<CBLocation> cached, CBLocation location, string kind, Action<CBLocation, CBImpressionError> failed)
        {
            if (!cached.Remove(location))
            {
                failed?.Invoke(location, CBImpressionError.NoAdFound);
                return;
            }
            Engine.Print("ad Chartboost " + kind + " at " + location + (mediation == null ? "" : " via " + mediation));
            if (autoCache)
                cached.Add(location);
        }
    }
}
