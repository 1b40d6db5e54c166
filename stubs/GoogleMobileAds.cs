// Stand-in for the Google Mobile Ads service: no network; a load succeeds at once, and showing and hiding
// only record the ad's state for the host to read.
namespace GoogleMobileAds.Api {

	public class AdRequest {

		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize ();
	}

	public enum AdPosition { Bottom }

	public class BannerView {
		// Whether a banner shows on the screen.
		public static bool showing;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
		}

		public void LoadAd (AdRequest request) {
		}

		public void Show () {
			showing = true;
		}

		public void Hide () {
			showing = false;
		}
	}

	public class InterstitialAd {
		// Whether an interstitial has been shown.
		public static bool shown;
		bool loaded;

		public InterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			shown = true;
		}
	}
}
