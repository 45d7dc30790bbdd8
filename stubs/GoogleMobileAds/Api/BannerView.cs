// Stand-in for the Google Mobile Ads plugin's BannerView (not the real plugin): it forwards to the
// ad service stand-in through IGoogleMobileAdsBannerClient.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		readonly IGoogleMobileAdsBannerClient _client = new AdServiceStandIn();

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			_client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request)
		{
			_client.LoadAd(request);
		}

		public void Show()
		{
			_client.ShowBannerView();
		}

		public void Hide()
		{
			_client.HideBannerView();
		}
	}
}
