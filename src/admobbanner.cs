using GoogleMobileAds.Api;

public class admobbanner {

	// One banner for the whole game, requested the first time it is shown.
	private static BannerView bannerView;

	private void RequestBanner()
	{
		#if UNITY_ANDROID
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/NNNNNNNNNN";
		#elif UNITY_IPHONE
		string adUnitId = "INSERT_IOS_BANNER_AD_UNIT_ID_HERE";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		// Create a banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}

	public void ShowBanner () {
		if (bannerView == null) {
			RequestBanner ();
		}
		bannerView.Show ();
	}

	public void HideBanner () {
		if (bannerView != null) {
			bannerView.Hide ();
		}
	}
}
