/*
 * Builds the main category gallery and gates the last three categories behind rating the app,
 * liking a Facebook page and installing another app. Start creates three tiles, checks
 * reachability (repeated every two seconds from Update) and polls every five seconds until
 * GlobalValues.DownlaodAppLink is installed. Further tiles come one per 2D trigger entry. The
 * unlock flags load from PlayerPrefs in Awake and are saved when set; CheckforObjectLock uses them
 * each frame to show or hide the lock overlays. A tile click opens SubGallery, or for a locked
 * tile with internet, the page that unlocks it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class standardGallaryMain : MonoBehaviour {
	public GoogleAnalyticsV3 googleAnalytics;
	public GameObject parent;
	public GameObject child;
	private int objectAddedinList=0;

	private bool IsInterNetAwailAble=false;
	private bool isPlayStore=false;
	private bool isAmazoneStore = false;
	/// <summary>
	/// Lock overlays in creation order; CheckforObjectLock takes entries 0, 1 and 2 as the rate,
	/// like and download locks, which holds because tiles are created in ascending number.
	/// </summary>
	private List<CanvasGroup> lockedObject = new List<CanvasGroup>();

	public CanvasGroup panel;
	float timeStart;
	/// <summary>
	/// Components are 0 to 255 values divided by 255 into Unity's 0 to 1 range, alpha included;
	/// each tile gets one at random.
	/// </summary>
	private Color[] colors = new Color[]{
		new Color(176f, 23f, 31f, 255f) / 255f,
		new Color(220f, 20f, 60f, 255f) / 255f,
		new Color(139f, 71f, 93f, 255f) / 255f,
		new Color(255f, 62f, 150f, 255f) / 255f,
		new Color(255f, 131f, 250f, 255f) / 255f,
		new Color(138f, 43f, 226f, 255f) / 255f
	};
	public Animator anim;
	
	/// <summary>
	/// Static, so it counts openings across scene loads: the first opening logs category GallaryUI,
	/// later ones GallaryUI1, GallaryUI2 and so on.
	/// </summary>
	public static int galleryOpenCount;
	
	/// <summary>
	/// Unlock flags where 1 or more means unlocked, mirrored in PlayerPrefs under rateUs, likeus
	/// and download.
	/// </summary>
	int rateus { get; set; }	
	int LikeUs { get; set; }	
	int DownlaodApp { get; set; }	
	private static string playStore1 = "com.google.market";
	private static string playStore2 = "com.android.vending";
	/// <summary>
	/// Writes the animator's ad bool only when it differs from banner visibility.
	/// </summary>
	void CheckTheBannerAvailablity()
	{
		if (anim != null) {
			if(AdBanner.IsBannerVissible && !anim.GetBool("ad"))
			{
				anim.SetBool("ad",true);
			}
			else if(!AdBanner.IsBannerVissible && anim.GetBool("ad"))
			{
				anim.SetBool("ad",false);
			}
		}
	}
	private IEnumerator showWarning()
	{
		// Shows the warning panel through its alpha for two seconds, then hides it.
		panel.alpha = 1;
		yield return new WaitForSeconds (2);
		panel.alpha = 0;
	}

	void Awake()
	{
		rateus = PlayerPrefs.GetInt("rateUs", 0);		
		LikeUs = PlayerPrefs.GetInt("likeus", 0);		
		DownlaodApp = PlayerPrefs.GetInt("download", 0);
	}
	// Use this for initialization
	void Start () {
		timeStart = Time.time;
		StartCoroutine(checkInternetConnection());
		for(int j=0;j<3;j++){
			objectAddedinList+=1;
			GameObject g = (GameObject)Instantiate(child);
			StartCoroutine(LoadSprite(g,objectAddedinList));
		}

		StartCoroutine (checkTheAppAlreadyInstall ());		
		// The Play Store is detected by either of two package names and the Amazon store by its
		// own; OnButtonClick uses these to pick which store link to open.
		isPlayStore = CheckFacebookAppInstall.checkPackageAppIsPresent (playStore1);
		if (!isPlayStore) {
			isPlayStore = CheckFacebookAppInstall.checkPackageAppIsPresent (playStore2);
		}
		isAmazoneStore = CheckFacebookAppInstall.checkPackageAppIsPresent ("com.amazon.venezia");		
		googleAnalytics.LogScreen(new AppViewHitBuilder ()
		                          .SetScreenName("GallaryUI")
		                          .SetCustomDimension(1,"Entered"));
		googleAnalytics.LogEvent (new EventHitBuilder ()
		                          .SetEventCategory("GallaryUI"+(galleryOpenCount!=0?""+galleryOpenCount:""))
		                          .SetEventAction ("Opened"));
		galleryOpenCount++;
	}
	
	// Update is called once per frame
	void Update () {
		// Starts a new reachability check at most once every two seconds.
		if(Time.time - timeStart > 2)
		{
			timeStart = Time.time;
			StartCoroutine(checkInternetConnection());
		}

		CheckforObjectLock ();	
		if(Input.GetKeyDown(KeyCode.Escape))
		{				
			clickedBack();
		}
		CheckTheBannerAvailablity();
	}
	public void clickedBack()
	{		
		Application.LoadLevel ("Home");
	}
	/// <summary>
	/// Keeps polling by starting a fresh copy of itself every five seconds until the package is
	/// found, then saves the flag and stops.
	/// </summary>
	IEnumerator checkTheAppAlreadyInstall()
	{
		bool appExist = CheckFacebookAppInstall.checkPackageAppIsPresent(GlobalValues.DownlaodAppLink);
		// Yielding the bool waits one frame before acting on it.
		yield return appExist;
		if(appExist)
		{
			DownlaodApp = 1;
			googleAnalytics.LogEvent(new EventHitBuilder ()
			                         .SetEventCategory ("GallaryUI")
			                         .SetEventAction (GlobalValues.DownlaodAppLink));
			PlayerPrefs.SetInt("download", DownlaodApp);
		}
		else
		{
			yield return new WaitForSeconds(5);
			StartCoroutine (checkTheAppAlreadyInstall ());
		}

	}
	void CheckforObjectLock() {

		// Waits until all three overlays exist; until then LoadSprite sets each overlay's alpha as
		// it is created.
		if (lockedObject.Count >= 3) {
			if (rateus >= 1) {
				lockedObject [0].alpha = 0;			
			} else {
				lockedObject [0].alpha = 1;			
			}
			
			if (LikeUs >= 1) {
				lockedObject [1].alpha = 0;				
			} else {
				lockedObject [1].alpha = 1;				
			}
			
			if (DownlaodApp >= 1) {
				lockedObject [2].alpha = 0;			
			} else {
				lockedObject [2].alpha = 1;			
			}			
		}
	}

	void OpenFacebookPage() {
		if (CheckFacebookAppInstall.checkPackageAppIsPresent ("com.facebook.katana")) {
			Application.OpenURL (GlobalValues.fb);
		} else {
			Application.OpenURL (GlobalValues.facebook);
		}
	}


	/// <summary>
	/// A completed request with no error counts as online and any error as offline; the result
	/// feeds the unlock actions in OnButtonClick.
	/// </summary>
	IEnumerator checkInternetConnection(){

		string url = "https://www.google.com";
		WWW www = new WWW (url);
		yield return www;
		if (www.error != null) {
			IsInterNetAwailAble=false;
			Debug.LogWarning("F");
		} else {			
			IsInterNetAwailAble=true;
			Debug.LogWarning("T");
		}
		www.Dispose ();
	}
	private Color returnCategoryColor()
	{
		int r = Random.Range (0, colors.Length);
		return colors [r];
	}
	/// <summary>
	/// Tile numbers are 1-based: tile n shows LevelPackName[n-1] and the first image in that
	/// folder. Numbers Length-2, Length-1 and Length are the rate, like and download tiles, and on
	/// each only the child tagged lock named L0, L1 or L2 is recorded and shown or hidden; e.g.
	/// with 10 packs, tiles 8, 9 and 10.
	/// </summary>
	IEnumerator LoadSprite(GameObject go,int number)
	{
		yield return go;
		go.transform.SetParent(parent.transform);
		go.transform.localScale = new Vector3 (1, 1, 1);
		Color categoryColor = returnCategoryColor ();
		Transform[] tr=go.GetComponentsInChildren<Transform>();
		for (int i = 0; i < tr.Length; i++) {
			if (tr [i].tag == "lock") {				
				
				if (number == GlobalValues.LevelPackName.Length - 2) {
					if (tr [i].name == "L0") {
						lockedObject.Add(tr[i].GetComponent<CanvasGroup>());
						if (rateus >= 1) {
							tr [i].GetComponent<CanvasGroup> ().alpha = 0;	
						} else {
							tr [i].GetComponent<CanvasGroup> ().alpha = 1;	
						}
					}
				} else if (number == GlobalValues.LevelPackName.Length - 1) {
					if (tr [i].name == "L1") {
						lockedObject.Add(tr[i].GetComponent<CanvasGroup>());
						if (LikeUs >= 1) {
							tr [i].GetComponent<CanvasGroup> ().alpha = 0;	
						} else {
							tr [i].GetComponent<CanvasGroup> ().alpha = 1;	
						}
					}
				}else if (number == GlobalValues.LevelPackName.Length) {
					if (tr [i].name == "L2") {
						lockedObject.Add(tr[i].GetComponent<CanvasGroup>());
						if (DownlaodApp >= 1) {
							tr [i].GetComponent<CanvasGroup> ().alpha = 0;	
						} else {
							tr [i].GetComponent<CanvasGroup> ().alpha = 1;	
						}
					}
				}				
			}
			if (tr [i].gameObject.tag == "color") {
				tr [i].GetComponent<Image> ().color = categoryColor;
			}
		}
		go.name = GlobalValues.LevelPackName [number-1];
		Text tx = go.GetComponentInChildren <Text>();
		tx.text = go.name.ToUpper ();
		tx.color = categoryColor;
		string path = GlobalValues.LevelPackName [number-1]+"/"+GlobalValues.LevelPackName [number-1]+"1";
		Sprite sp = Resources.Load (path, typeof(Sprite)) as Sprite;
		// Index 3 is the fourth Image found, counting the tile's own Image first if it has one;
		// the prefab needs at least four.
		Image[] im = go.GetComponentsInChildren <Image>();
		im [3].sprite = sp;
		Button b = go.GetComponent<Button> ();
		// The lambda captures this tile's number and passes the 0-based index number-1.
		b.onClick.AddListener (() => {
			OnButtonClick (number - 1);
		});
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		// objectAddedinList counts tiles made and numbers the next one, so no tile is added once
		// every LevelPackName entry has one.
		if(objectAddedinList<GlobalValues.LevelPackName.Length)
		{			
			objectAddedinList+=1;
			GameObject go = (GameObject)Instantiate(child);
			StartCoroutine (LoadSprite (go, objectAddedinList));
		}
	}	

	void OnButtonClick(int index)
	{		
		googleAnalytics.LogScreen(new AppViewHitBuilder ()
		                          .SetScreenName(GlobalValues.LevelPackName [index])
		                          .SetCustomDimension(1,"Entered"));
		googleAnalytics.LogEvent (new EventHitBuilder ()
		                          .SetEventCategory ("GallaryUI")
		                          .SetEventAction (GlobalValues.LevelPackName [index]));

		// Indices below Length-3 are free; with 10 packs, 0 to 6 open directly, 7 needs a rating,
		// 8 a like and 9 the download.
		if (index < GlobalValues.LevelPackName.Length - 3) {
			GlobalValues.currtCat = index;		
			Application.LoadLevel ("SubGallery");
		} else {
			if(index== GlobalValues.LevelPackName.Length - 3){
				if (rateus >= 1) {
					GlobalValues.currtCat = index;		
					Application.LoadLevel ("SubGallery");
				} else {						
					if(IsInterNetAwailAble){
						// The flag is saved before the store opens, so the tile unlocks once the
						// link is opened, whether or not a rating is given.
						rateus = 1;
						PlayerPrefs.SetInt ("rateUs", rateus);					
						if(isAmazoneStore){
							Application.OpenURL("amzn://apps/android?p="+Application.bundleIdentifier);
						}else if(isPlayStore){
							Application.OpenURL(GlobalValues.playstore + Application.bundleIdentifier);
						}else{
							// With neither store found, both the Amazon and Google Play web pages
							// are requested.
							Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=" + Application.bundleIdentifier);
							Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
						}
						googleAnalytics.LogEvent (new EventHitBuilder ()
						                          .SetEventCategory ("GallaryUI")
						                          .SetEventAction ("RateUs"));
					}else{
						StartCoroutine(showWarning());
						Debug.LogWarning("No internet");
					}
					
				}
			}		
			// These are separate ifs, but the index can match only one of them.
			if(index== GlobalValues.LevelPackName.Length - 2){
				if (LikeUs >= 1) {
					GlobalValues.currtCat = index;		
					Application.LoadLevel ("SubGallery");
				} else {
					GlobalValues.purchaseType = -1;
					if(IsInterNetAwailAble){
						// As with rating, the like flag is saved as soon as the page is opened.
						LikeUs = 1;
						PlayerPrefs.SetInt ("likeus", LikeUs);				
						OpenFacebookPage();
						googleAnalytics.LogEvent (new EventHitBuilder ()
						                          .SetEventCategory ("GallaryUI")
						                          .SetEventAction ("LikeUs"));
					}else{
						StartCoroutine(showWarning());
						Debug.LogWarning("No internet");
					}							
				}
			}		
			if(index== GlobalValues.LevelPackName.Length - 1){
				// Here the flag is not set on opening the store; only checkTheAppAlreadyInstall
				// sets it once the package is installed.
				if (DownlaodApp >= 1) {
					GlobalValues.currtCat = index;		
					Application.LoadLevel ("SubGallery");
				} else {							
					GlobalValues.purchaseType = -1;		
					if (IsInterNetAwailAble) {
						if(isAmazoneStore){
							Application.OpenURL("amzn://apps/android?p="+GlobalValues.DownlaodAppLink);
						}else if(isPlayStore){
							Application.OpenURL(GlobalValues.playstore + GlobalValues.DownlaodAppLink);
						}else{
							Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=" + GlobalValues.DownlaodAppLink);
							Application.OpenURL("https://play.google.com/store/apps/details?id=" + GlobalValues.DownlaodAppLink);
						}						
						googleAnalytics.LogEvent (new EventHitBuilder ()
						                          .SetEventCategory ("GallaryUI")
						                          .SetEventAction ("Download"));
					} else {
						StartCoroutine(showWarning());
						Debug.LogWarning("No internet");
					}				
				}
			}			
		}
		
	}
}
