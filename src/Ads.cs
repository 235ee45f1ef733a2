/*
 * Keeps one banner and one interstitial in static fields shared by every caller. loadBanner
 * replaces any earlier banner, requests an ad and hides it until showBanner; interstitials are
 * requested only from the second loadInterstitial call on, and showInterstitial restarts that
 * count.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class Ads : MonoBehaviour {
	static GoogleMobileAds.Api.BannerView bannerView = null;
	static InterstitialAd interstitial = null;

	static int playCounter;

	static AdRequest interstitialRequest;
	static AdRequest request;
	static string adUnitId;

	public static void loadBanner(){
		adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		if (bannerView != null) {
			bannerView.Destroy ();
		}
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		request = new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")
			.AddTestDevice("YOUR_TEST_DEVICE_ID")
				.Build();
		bannerView.LoadAd(request);
		hideBanner ();

	}

	public static void showBanner(){
		if (bannerView != null) {
			bannerView.Show ();
		}
	}

	public static void hideBanner(){
		if (bannerView != null) {
			bannerView.Hide ();
		}
	}

	public static void loadInterstitial(){
		playCounter++;
		// After a show the counter is 0: the next call makes it 1 and loads nothing, and the one
		// after makes it 2 and loads.
		if (playCounter > 1) {
			adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
			if (interstitial != null) {
				interstitial.Destroy ();
			}
			interstitial = new InterstitialAd (adUnitId);
			interstitialRequest = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
			interstitial.LoadAd(interstitialRequest);	
		}
	}

	public static void showInterstitial(){
		if (playCounter > 1 && interstitial != null && interstitial.IsLoaded ()) {
			playCounter = 0;
			interstitial.Show ();
		}
	}
}
