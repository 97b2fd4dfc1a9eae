// Stand-in for the GoogleMobileAds ad service (not the SDK): no network; an ad loads on the next frame and showing it is logged.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            Engine.Later(() =>
            {
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public void Show()
        {
            Debug.Log(loaded ? "GoogleMobileAds: interstitial " + adUnitId + " shown" : "GoogleMobileAds: interstitial " + adUnitId + " not loaded yet");
        }
    }
}
