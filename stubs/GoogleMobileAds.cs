// Stand-in for the Google Mobile Ads plugin: an ad loads at once, with no network and no real ad,
// and showing or hiding one prints a line.
using System;

namespace GoogleMobileAds.Api {
	public enum AdPosition {
		Bottom
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize ();
	}

	public class AdRequest {
		public class Builder {
			public Builder AddTestDevice (string deviceId) {
				return this;
			}

			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class BannerView {
		public BannerView (string adUnitId, AdSize size, AdPosition position) {
		}

		public void LoadAd (AdRequest request) {
		}

		public void Show () {
			Console.WriteLine ("ad: banner shown");
		}

		public void Hide () {
			Console.WriteLine ("ad: banner hidden");
		}

		public void Destroy () {
			Console.WriteLine ("ad: banner destroyed");
		}
	}

	public class InterstitialAd {
		bool loaded;

		public InterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
			Console.WriteLine ("ad: interstitial loaded");
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			Console.WriteLine ("ad: interstitial shown");
		}

		public void Destroy () {
			loaded = false;
			Console.WriteLine ("ad: interstitial destroyed");
		}
	}
}
