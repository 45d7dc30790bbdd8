// Stand-in for the Google Mobile Ads plugin's InterstitialAd (not the real plugin): it forwards to
// the ad service stand-in through IGoogleMobileAdsInterstitialClient.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		readonly IGoogleMobileAdsInterstitialClient _client = new AdServiceStandIn();

		public InterstitialAd(string adUnitId)
		{
			_client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request)
		{
			_client.LoadAd(request);
		}

		public bool IsLoaded()
		{
			return _client.IsLoaded();
		}

		public void Show()
		{
			_client.ShowInterstitial();
		}
	}
}
