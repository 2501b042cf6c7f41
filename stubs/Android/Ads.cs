// Stand-in for the Play Services ads: an ad loads at once, with no network, and what a person
// would see is one line on standard output.
using System;

using Android.Content;
using Android.Views;

namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        public static void Initialize(Context context, string applicationCode) => Console.WriteLine($"ads initialised: {applicationCode}");
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdView : View
    {
        public void LoadAd(AdRequest request) => Console.WriteLine($"{Name}: banner loaded");
    }

    public class AdListener
    {
        public virtual void OnAdLoaded()
        {
        }
    }

    public class InterstitialAd
    {
        public InterstitialAd(Context context)
        {
        }

        public string AdUnitId { get; set; }

        public AdListener AdListener { get; set; }

        public bool IsLoaded { get; private set; }

        public void LoadAd(AdRequest request)
        {
            IsLoaded = true;
            AdListener?.OnAdLoaded();
        }

        public void Show() => Console.WriteLine($"full-page ad shown: {AdUnitId}");
    }
}

namespace Android.Gms.Ads.Reward
{
    internal class Empty
    {
    }
}

namespace Android.Gms.Common
{
    internal class Empty
    {
    }
}
