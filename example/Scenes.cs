// The engine's part: builds the objects of each scene and its prefabs as the Unity scenes hold them,
// and presses what a player would.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Maps each scene name that Engine.Load accepts to the method that builds its objects; loading a
/// name not added here throws KeyNotFoundException.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		Engine.scenes ["Home"] = Home;
		Engine.scenes ["MainGallery"] = MainGallery;
		Engine.scenes ["SubGallery"] = SubGallery;
		Engine.scenes ["PaintScene"] = PaintScene;
	}

	/// <summary>Taps the button with that name in the running scene, then runs three frames.</summary>
	public static void Press (string button)
	{
		Debug.Log ("> press " + button);
		// Find takes the first object of that name in creation order, and templates taken out by
		// Engine.Prefab are never among them; a missing object or Button throws
		// NullReferenceException.
		GameObject.Find (button).GetComponent<Button> ().onClick.Invoke ();
		// Three frames let a LoadLevel asked for by the click happen at the end of the first
		// frame, then start and update the new scene in the next two.
		Engine.Frames (3);
	}

	/// <summary>The list has scrolled onto the gallery's trigger.</summary>
	public static void Scroll ()
	{
		Debug.Log ("> scroll");
		// SendMessage calls OnTriggerEnter2D on each script of the Gallery object that has one,
		// passing a bare Collider2D that belongs to no GameObject.
		GameObject.Find ("Gallery").SendMessage ("OnTriggerEnter2D", new Collider2D ());
		Engine.Frames (3);
	}

	public static void Key (KeyCode key)
	{
		Debug.Log ("> key " + key);
		// Frame clears held keys at its end, so the key is down only in the first of the three
		// frames and GetKeyDown answers true once.
		Engine.Press (key);
		Engine.Frames (3);
	}

	static GameObject Child (GameObject parent, string name, string tag = "Untagged")
	{
		GameObject child = new GameObject (name) { tag = tag };
		child.transform.SetParent (parent.transform);
		return child;
	}

	static void AddButton (string name, UnityAction click) { new GameObject (name).AddComponent<Button> ().onClick.AddListener (click); }

	static GoogleAnalyticsV3 Analytics () => new GameObject ("GAv3").AddComponent<GoogleAnalyticsV3> ();

	static Sprite BlankSprite () => Sprite.Create (new Texture2D (1, 1), new Rect (0, 0, 1, 1), new Vector2 (0.5f, 0.5f));

	static void Home ()
	{
		HomeUIScript home = new GameObject ("HomeUI").AddComponent<HomeUIScript> ();
		home.googleAnalytics = Analytics ();
		// Engine.Prefab takes Addbanner out of the scene's objects, so Frame never starts this
		// AdBanner; only copies made by Instantiate join the scene and run.
		home.Addbanner = Engine.Prefab (new GameObject ("Addbanner"));
		home.Addbanner.AddComponent<AdBanner> ();
		home.notifications = Engine.Prefab (new GameObject ("notifications"));
		AddButton ("Open", home.clickedOpen);
		AddButton ("Back", home.clickedBack);
	}

	static void MainGallery ()
	{
		// Named Gallery so that Scroll and the host's Find reach it; the Animator beside it holds
		// the ad flag the host reads.
		standardGallaryMain gallery = new GameObject ("Gallery").AddComponent<standardGallaryMain> ();
		gallery.googleAnalytics = Analytics ();
		gallery.anim = gallery.gameObject.AddComponent<Animator> ();
		gallery.parent = new GameObject ("Content");
		gallery.panel = new GameObject ("Warning").AddComponent<CanvasGroup> ();
		gallery.panel.alpha = 0;
		// Images in hierarchy order: background, colour, frame, thumbnail (the fourth).
		GameObject tile = new GameObject ("Category");
		tile.AddComponent<Image> ();
		tile.AddComponent<Button> ();
		Child (tile, "color", "color").AddComponent<Image> ();
		Child (tile, "Text").AddComponent<Text> ();
		Child (tile, "frame").AddComponent<Image> ();
		Child (tile, "thumbnail").AddComponent<Image> ();
		// Each lock overlay is hidden at alpha 0, and Copy clones field values, so every tile made
		// from this template starts with them hidden too.
		foreach (string overlay in new[] { "L0", "L1", "L2" })
			Child (tile, overlay, "lock").AddComponent<CanvasGroup> ().alpha = 0;
		// Out of the scene's objects, the template is never found by name nor run by Frame.
		gallery.child = Engine.Prefab (tile);
	}

	static void SubGallery ()
	{
		StandardGallary gallery = new GameObject ("Gallery").AddComponent<StandardGallary> ();
		gallery.googleAnalytics = Analytics ();
		gallery.anim = gallery.gameObject.AddComponent<Animator> ();
		gallery.parent = new GameObject ("Content");
		gallery.label = new GameObject ("Label").AddComponent<Text> ();
		// Images in hierarchy order: background, thumbnail (the second).
		GameObject tile = new GameObject ("Picture");
		tile.AddComponent<Image> ();
		tile.AddComponent<Button> ();
		Child (tile, "thumbnail").AddComponent<Image> ();
		gallery.child = Engine.Prefab (tile);
	}

	static void PaintScene ()
	{
		GameObject paint = new GameObject ("Paint");
		// Frame starts scripts in the order they were added, so a Start on DesolveSpriteTest would
		// run before PaintingScript.Start fills its Border and ImageToFill.
		DesolveSpriteTest desolve = paint.AddComponent<DesolveSpriteTest> ();
		desolve.googleAnalytics = Analytics ();
		desolve.ImageToFill = new GameObject ("ImageToFill").AddComponent<SpriteRenderer> ();
		desolve.Border = new GameObject ("Border").AddComponent<SpriteRenderer> ();
		// PaintingScript.Start loads the sprite named by GlobalValues.galleryName and
		// currentImage, so this scene needs a picture already chosen in the galleries.
		paint.AddComponent<PaintingScript> ().desolveSpriteTest = desolve;
		PintUIBtnPanels bar = paint.AddComponent<PintUIBtnPanels> ();
		bar.desolvespriteTest = desolve;
		bar.BrushSprite = new[] { BlankSprite (), BlankSprite (), BlankSprite () };
		bar.BrushSelectImage = new GameObject ("BrushSelectImage").AddComponent<Image> ();
		bar.EnableBoundryCheck = new GameObject ("EnableBoundryCheck").AddComponent<Toggle> ();
		// Binding BoundryEnable here lets the host's isOn = false reach the bar, since the Toggle
		// starts on and raises onValueChanged only on a change.
		bar.EnableBoundryCheck.onValueChanged.AddListener (bar.BoundryEnable);
		bar.UnDoBtn = new GameObject ("UnDo");
		bar.BottomBottons = new GameObject ("BottomBottons");
		bar.saveBtnPanel = new GameObject ("SavePanel");
		bar.ZoomePanel = new GameObject ("ZoomePanel");
		bar.BrushSelectPanel = new GameObject ("BrushSelectPanel");
		bar.BrushProperties = new GameObject ("BrushProperties");
		bar.BrushPropertiesBrn = new GameObject ("BrushPropertiesBtn");
		bar.BrushSize = new GameObject ("BrushSize").AddComponent<Text> ();
		bar.Optacity = new GameObject ("Optacity").AddComponent<Text> ();
		bar.BrushSizeSlider = new GameObject ("BrushSizeSlider").AddComponent<Slider> ();
		bar.BrushOptacitySlider = new GameObject ("BrushOptacitySlider").AddComponent<Slider> ();
		AddButton ("Brushes", bar.BrushSelectPanelMethod);
		AddButton ("SaveMenu", bar.SaveImagePanelMethod);
		AddButton ("Zoom", bar.ZoomePanelMethod);
		AddButton ("Properties", bar.BrushPropertiesMethod);
		AddButton ("BackToBar", bar.BackToBottomPanel);
		AddButton ("Fill", bar.FloodPaintType);
		AddButton ("Brush", bar.BrushPaintType);
		AddButton ("Texture", bar.BrushTextureType);
		AddButton ("Save", desolve.SaveImage);
		AddButton ("Share", desolve.ShareImagepublic);
		AddButton ("Restore", desolve.RestoreStartImage);
	}
}
