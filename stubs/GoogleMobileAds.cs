// Plain stand-in for the Google Mobile Ads plug-in and its GoogleMobileAdsDemoScript: no ad network
// is here, so no ad is loaded or shown.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class BannerView { }
    public class InterstitialAd { }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial() { Debug.Log("Interstitial ad: none shown, no ad network is here"); }
}
