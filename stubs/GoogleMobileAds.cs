// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api). No ad service is reached: LoadAd
// makes an ad loaded at once, and a banner loaded or destroyed and an interstitial shown or
// destroyed are recorded in Engine.events, so a run can show them.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Engine.events.Add("ad banner loaded");
        }

        public void Destroy()
        {
            Engine.events.Add("ad banner destroyed");
        }
    }

    public class InterstitialAd
    {
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Engine.events.Add("ad interstitial shown");
        }

        public void Destroy()
        {
            Engine.events.Add("ad interstitial destroyed");
        }
    }
}
