/*
 * Creates a full-page ad bound to a unit id, starts its load with an empty request, and relays the
 * load callback to subscribers of a plain C# event.
 */
using System;

using Android.Content;
using Android.Gms.Ads;

namespace AdMob
{
    public static class AdWrapper
    {
        public static InterstitialAd ConstructFullPageAd(Context context, string unitId)
        {
            return new InterstitialAd(context) { AdUnitId = unitId };
        }

        public static void CustomBuild(InterstitialAd ad)
        {
            ad.LoadAd(new AdRequest.Builder().Build());
        }
    }

    public class adlistener : AdListener
    {
        public event Action AdLoaded;

        public override void OnAdLoaded()
        {
            // With no subscribers the callback does nothing.
            AdLoaded?.Invoke();
        }
    }
}
