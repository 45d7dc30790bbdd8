// Stand-in for the Google Mobile Ads plugin's AdSize (not the real plugin).
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}
}
