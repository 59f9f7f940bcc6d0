using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// On the Main Camera. Loads the interstitial that the rounds show when they end.
/// </summary>
public class AdmobAds : MonoBehaviour
{
    public string Gecisid = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    InterstitialAd gecis;
    void Start()
    {
        gecis = new InterstitialAd(Gecisid);
        gecis.LoadAd(new AdRequest.Builder().Build());
    }
    public void showInterstatial()
    {
        gecis.Show();
    }
}
