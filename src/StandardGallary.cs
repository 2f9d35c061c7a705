/*
 * Fills a category's thumbnail gallery lazily: Start creates the first three items, and each 2D
 * trigger entry adds one more until the count in GlobalValues.catLength for the current category
 * is reached. Each item is numbered from 1, parented under the container, and given the sprite at
 * the Resources path category/categoryN. Clicking an item records the chosen image and the current
 * scene in GlobalValues, loads PaintScene and logs an analytics event. Update mirrors banner
 * visibility into the animator's ad flag and maps Escape to MainGallery.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class StandardGallary : MonoBehaviour {

	private int ScrollCount=0;
	public GameObject parent;
	public Text label;
	public GameObject child;
	/// <summary>
	/// Reset to an empty stack each time Start runs, since the static field outlives the scene.
	/// </summary>
	public static Stack<GameObject> ChildsReference_right;	
	public Animator anim;
	public GoogleAnalyticsV3 googleAnalytics;
	// Use this for initialization
	void Start () {
		ChildsReference_right = new Stack<GameObject>();
		for(int j=0;j<3;j++){
			ScrollCount+=1;
			GameObject g = (GameObject)Instantiate(child);
			StartCoroutine(LoadSprite(g,ScrollCount));
		}		
	}
	void Update()
	{
		if (anim != null) {
			// The ad bool is written only when it differs from banner visibility.
			if(AdBanner.IsBannerVissible && !anim.GetBool("ad"))
			{
				anim.SetBool("ad",true);
			}
			else if(!AdBanner.IsBannerVissible && anim.GetBool("ad"))
			{
				anim.SetBool("ad",false);
			}
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			clickedBack();
		}
	}
	public void clickedBack()
	{
		Application.LoadLevel ("MainGallery");
	}
	void OnTriggerEnter2D(Collider2D col)
	{
		
		// ScrollCount counts items made and is also the next item's number; with catLength 10 and
		// three items made, the next trigger creates item 4, and after item 10 triggers add
		// nothing.
		if(ScrollCount<GlobalValues.catLength[GlobalValues.currtCat])
		{
			ScrollCount+=1;
			GameObject go = (GameObject)Instantiate(child);
			StartCoroutine(LoadSprite(go,ScrollCount));		
		}		
	}	
	
	IEnumerator LoadSprite(GameObject go,int number)
	{
		// Yielding a plain object makes the coroutine resume on the next frame before the item is
		// set up.
		yield return go;
		go.name = "" + number;
		go.transform.parent=parent.transform;	

		Button b = go.GetComponent<Button>();
		// The lambda captures this item's number, so each button reports its own image.
		b.onClick.AddListener(()=>{
			ImageClicked(number);
		});
		label.text =GlobalValues.LevelPackName [GlobalValues.currtCat].ToUpper ();
		go.transform.localScale = new Vector3 (1, 1, 1);
		string path = GlobalValues.LevelPackName [GlobalValues.currtCat]+"/"+GlobalValues.LevelPackName [GlobalValues.currtCat]+number;
		Sprite sp = Resources.Load (path, typeof(Sprite)) as Sprite;
		yield return sp;
		Image[] im = go.GetComponentsInChildren <Image>();
		// Index 1 is the second Image found, counting the item's own Image first if it has one;
		// the prefab needs at least two.
		im [1].sprite = sp;		
	}

	public void ImageClicked(int num)
	{
		print ("Image is clicked.");
		GlobalValues.galleryName = GlobalValues.LevelPackName [GlobalValues.currtCat];
		// The image name is the category name plus the item number, matching the Resources file
		// name used in LoadSprite.
		GlobalValues.currentImage = GlobalValues.LevelPackName [GlobalValues.currtCat]+num;
		GlobalValues.previousScene=Application.loadedLevelName;
		Application.LoadLevel("PaintScene");
		if(googleAnalytics != null)
		{
			googleAnalytics.LogEvent(new EventHitBuilder()
			                         .SetEventCategory(GlobalValues.galleryName)
			                         .SetEventAction(GlobalValues.currentImage));
		}
	}
}
