// Stand-in for the Google Mobile Ads service (not the real service): it serves no ad and asks no
// server; it prints what a phone would show. A load completes at once; a shown interstitial is
// used up until it is loaded again.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	internal class AdServiceStandIn : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		string _adUnitId;
		bool _loaded;

		void IGoogleMobileAdsBannerClient.CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			_adUnitId = adUnitId;
		}

		void IGoogleMobileAdsBannerClient.LoadAd(AdRequest request)
		{
			_loaded = true;
			Console.WriteLine("Ad: banner loaded (" + _adUnitId + ")");
		}

		public void ShowBannerView()
		{
			Console.WriteLine(_loaded ? "Ad: banner shown" : "Ad: no banner loaded to show");
		}

		public void HideBannerView()
		{
			Console.WriteLine("Ad: banner hidden");
		}

		public void DestroyBannerView()
		{
			_loaded = false;
		}

		void IGoogleMobileAdsInterstitialClient.CreateInterstitialAd(string adUnitId)
		{
			_adUnitId = adUnitId;
		}

		void IGoogleMobileAdsInterstitialClient.LoadAd(AdRequest request)
		{
			_loaded = true;
			Console.WriteLine("Ad: interstitial loaded (" + _adUnitId + ")");
		}

		public bool IsLoaded()
		{
			return _loaded;
		}

		public void ShowInterstitial()
		{
			if (_loaded)
			{
				_loaded = false;
				Console.WriteLine("Ad: interstitial shown");
			}
		}

		public void DestroyInterstitial()
		{
			_loaded = false;
		}
	}
}
