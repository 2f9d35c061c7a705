// Stand-in for the Google Mobile Ads plug-in: AdSize and AdRequest as AdBanner uses them, and a
// banner client that answers each LoadAd through the listener with a loaded blank banner.
using UnityEngine;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}
}

namespace GoogleMobileAds.Common
{
	internal class BannerClient : IGoogleMobileAdsBannerClient
	{
		readonly IAdListener listener;

		public BannerClient (IAdListener listener) { this.listener = listener; }

		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position) { Debug.Log ("Ad banner " + adUnitId + " at " + position); }

		public void LoadAd (AdRequest request) { listener.FireAdLoaded (); }

		public void ShowBannerView () { Debug.Log ("Ad banner shown"); }

		public void HideBannerView () { Debug.Log ("Ad banner hidden"); }

		public void DestroyBannerView () { }
	}
}
