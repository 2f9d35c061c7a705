using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Callbacks a platform ad client raises into shared code, one per ad lifecycle event.
	/// </summary>
	internal interface IAdListener
	{
		void FireAdLoaded ();
		
		/// <summary>
		/// message carries the reason the request failed.
		/// </summary>
		void FireAdFailedToLoad (string message);

		void FireAdOpened ();

		void FireAdClosing ();

		void FireAdClosed ();

		void FireAdLeftApplication ();
	}

	/// <summary>
	/// Implemented per platform. CreateBannerView must run first, because the other calls act on
	/// the view it creates.
	/// </summary>
	internal interface IGoogleMobileAdsBannerClient
	{
		// Creates an instance of a banner view and adds it to the view hierarchy.
		void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position);

		// Calls the loadAd method on an instance of GADBannerView. Asynchronously attempts to load
		/// an ad and display it to the user when loaded.
		void LoadAd (AdRequest request);

		// Displays an ad loaded by the call to the loadAd method and resizes and moves the ad
		/// to the position on the screen specified when created.
		void ShowBannerView();

		// Hides an ad displayed as a result of the call to the showBannerView method.
		void HideBannerView();

		// Destroy a banner view instance.
		void DestroyBannerView();
	}

	/// <summary>
	/// Implemented per platform. CreateInterstitialAd must run first, and callers should check
	/// IsLoaded before ShowInterstitial.
	/// </summary>
	internal interface IGoogleMobileAdsInterstitialClient
	{
		// Create an instance of a interstitial ad and loads it.
		void CreateInterstitialAd (string adUnitId);

		// Calls the loadAd method on an instance of GADInterstitial. Asynchronously attempts to load
		/// an ad and display it to the user when loaded.
		void LoadAd (AdRequest request);

		// Returns whether or not an ad has been successfully loaded via the loadAd method.
		bool IsLoaded ();

		// Displays an ad loaded by the call to the loadAd method..
		void ShowInterstitial ();

		// Destroy an interstitial ad instance and earmarks it for deletion. As long as a strong reference to the ad exists
		/// calls to it will succeed. Calls to an interstitial ad after it has been destroyed will have either no effect or
		/// return a default value.
		void DestroyInterstitial ();
	}
}
