/*
 * Creates and loads a top smart banner at scene start and keeps it hidden, calling Hide right
 * after LoadAd and again in Start. The interstitial helpers match GoogleMobileAdsScript, but Start
 * does not call them.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsScriptDoNotShow : MonoBehaviour
{
	BannerView bannerView;
	InterstitialAd interstitial;
	private GoogleMobileAdsScript _otherScript;

	void Start()
	{
		RequestBanner();
		this.bannerView.Hide();
	}
	
	void RequestBanner()
	{
		string adUnitId = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";
		// Create a smart banner at the top of the screen.
		this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		// Load a banner ad.	
		this.bannerView.LoadAd(createAdRequest());
		this.bannerView.Hide();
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
	
	/// <summary>
	/// RequestInterstitial must run before this, since only it assigns interstitial. Show waits on
	/// IsLoaded because loading is asynchronous.
	/// </summary>
	void ShowInterstitial()
	{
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
