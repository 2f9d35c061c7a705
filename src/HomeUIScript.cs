/*
 * Serves as the home screen: Start logs a screen view, loads saved values and spawns the banner
 * and notifications once per run; Escape quits, and both buttons open the gallery scene.
 */
using UnityEngine;

public class HomeUIScript : MonoBehaviour {
	
	private static int count = 0;


	//variable & Game object
	public GoogleAnalyticsV3 googleAnalytics; 
	public GameObject Addbanner;
	public GameObject notifications;


	/// <summary>
	/// Static, so it persists across scene reloads and returning home never spawns duplicate
	/// banners.
	/// </summary>
	static bool ad = true;

	// Use this for initialization
	void Start () {
		googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName("HomeUI").SetCustomDimension(1,"Entered"));
		GlobalValues.LoadData ();

		if (ad) {
			Instantiate(Addbanner);
			Instantiate(notifications);
			ad = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit();
		}
	}

	public void clickedBack(){
		Application.LoadLevel("MainGallery");
	}
	public void clickedOpen(){
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("HomeUI").SetEventAction("Play"));
		Application.LoadLevel ("MainGallery");
	}
}
