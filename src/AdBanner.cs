using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
/// <summary>
/// The banner of the "Addbanner" prefab, at the bottom of the screen. IsBannerVissible tells the
/// galleries whether it shows.
/// </summary>
public class AdBanner : MonoBehaviour, IAdListener {

	public static bool IsBannerVissible;
	// Placeholder ad unit.
	public string adUnitId = "ca-app-pub-0000000000000000/0000000000";
	private IGoogleMobileAdsBannerClient client;

	void Start () {
		client = new BannerClient (this);
		client.CreateBannerView (adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		client.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void FireAdLoaded ()
	{
		client.ShowBannerView ();
		IsBannerVissible = true;
	}

	public void FireAdFailedToLoad (string message)
	{
		IsBannerVissible = false;
	}

	public void FireAdOpened () {}

	public void FireAdClosing () {}

	public void FireAdClosed () {}

	public void FireAdLeftApplication () {}
}
