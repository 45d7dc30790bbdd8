/*
 * Loads an interstitial and a top smart banner through the Google Mobile Ads plugin at scene
 * start. It then hides the banner when the static RememberCurrentLevel.InGame flag is true and
 * shows it when it is false. Both requests use the same builder, which adds test devices and fixed
 * targeting.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsScript : MonoBehaviour
{
	BannerView bannerView;
	InterstitialAd interstitial;
		
	void Start()
	{
		RequestInterstitial();
		// The banner must be requested before the Hide or Show calls below, because RequestBanner
		// is what assigns bannerView.
		RequestBanner();
				
		if(RememberCurrentLevel.InGame == true)
		{
			Debug.Log ("Ad will be hidden");
			this.bannerView.Hide();
		}
				
		else if(RememberCurrentLevel.InGame == false)
		{
			Debug.Log ("Ad will be shown");
			this.bannerView.Show();
		}
	}
		
	void RequestBanner()
	{
		string adUnitId = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";
		// Create a smart banner at the top of the screen.
		this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		// Load a banner ad.
		this.bannerView.LoadAd(createAdRequest());
	}
		
	void RequestInterstitial()
	{
		string adUnitId = "INSERT_ANDROID_INTERSTITIAL_AD_UNIT_ID_HERE";
		// Create an interstitial.
		this.interstitial = new InterstitialAd(adUnitId);
		
		this.interstitial.LoadAd(createAdRequest());
	}
	
	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
					.AddKeyword("game")
						.SetGender(Gender.Male)
							.SetBirthday(new System.DateTime(1985, 1, 1))
								.TagForChildDirectedTreatment(false)
									.AddExtra("color_bg", "9B30FF")
										.Build();
	}
	
	void ShowInterstitial()
	{
		// LoadAd works asynchronously, so the interstitial may not be ready yet; IsLoaded guards
		// Show.
		if (this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
		}
		
		else
		{
			print("Interstitial is not ready yet.");
		}
	}
}
