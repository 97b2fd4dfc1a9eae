// Stand-in for the cdi.ad ad-mediation library (not the library): no network; every ad shows at once, a rewarded one to its end.
using System;
using UnityEngine;

namespace cdi.ad
{
    public enum ProviderID
    {
        Admob
    }

    public class AdProvider
    {
        public ProviderID id;
    }

    public static class AdsMaster
    {
        public static bool HasReward() { return true; }

        public static void ShowInterstitial(Action<bool> onClosed, string placement)
        {
            Debug.Log("AdsMaster: interstitial shown");
            onClosed?.Invoke(true);
        }

        public static void ShowReward(Action<bool> onComplete)
        {
            Debug.Log("AdsMaster: rewarded ad watched");
            onComplete(true);
        }

        public static AdProvider FindActiveAdProvider(ProviderID id) { return new AdProvider { id = id }; }
    }
}
