/*
 * Internal contract for an interstitial ad client: create one for an ad unit, load a request,
 * check IsLoaded, show it and destroy it.
 */
#region

using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
