using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Game-over scene script that requests an interstitial on Start and shows it once loaded.
/// </summary>
public class GoogleMobileAdsGameOverScript : MonoBehaviour
{

	BannerView bannerView;

	InterstitialAd interstitial;


	void Start()
	{
		RequestInterstitial();
		// LoadAd is asynchronous, so this check right after the request usually finds nothing
		// loaded.
		if (this.interstitial.IsLoaded()) // Probs not :)
		{
			this.interstitial.Show();
		}

	}

	/// <summary>
	/// Polls every frame so the interstitial appears as soon as its load completes.
	/// </summary>
	void Update()
	{
		
		// Are you dead? Check if there is an ad to show
		if(this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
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
		// Matching test devices receive test ads. The keyword, gender, birthday and extra are
		// targeting values sent with every request.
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
