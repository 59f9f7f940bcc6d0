// Stand-in for the Google Mobile Ads SDK: it reaches no ad network and prints that an
// interstitial was shown.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        string id;
        bool yuklu;

        public InterstitialAd(string adUnitId) => id = adUnitId;

        public void LoadAd(AdRequest request) => yuklu = true;

        public void Show()
        {
            if (yuklu)
            {
                Console.WriteLine("Interstitial shown: " + id);
            }
            yuklu = false;
        }
    }
}
