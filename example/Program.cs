// The start: a short tour through every job, as a player would walk it, until the game quits.
using UnityEngine;
using UnityEngine.UI;

// No server listens on this port, so the connectivity probe stays on this machine and finds the game offline.
WWW.server = "http://127.0.0.1:9/";
Scenes.Register ();
Engine.Load ("Home");
Engine.Frames (2);
Scenes.Press ("Open");
for (int i = 0; i < 7; i++)
	Scenes.Scroll ();
Debug.Log ("Tiles: " + GameObject.Find ("Content").GetComponentsInChildren<Text> ().Length + ", banner shown: " + GameObject.Find ("Gallery").GetComponent<Animator> ().GetBool ("ad"));
Scenes.Press (GlobalValues.LevelPackName [7]);
Debug.Log ("Warning panel: " + GameObject.Find ("Warning").GetComponent<CanvasGroup> ().alpha + ", rate flag stored: " + PlayerPrefs.GetInt ("rateUs", 0));
Engine.Frames (25);
Debug.Log ("Warning panel: " + GameObject.Find ("Warning").GetComponent<CanvasGroup> ().alpha);
Scenes.Press ("Birds");
Scenes.Scroll ();
Debug.Log ("Label: " + GameObject.Find ("Label").GetComponent<Text> ().text + ", pictures: " + GameObject.Find ("Content").GetComponentsInChildren<Button> ().Length);
Scenes.Key (KeyCode.Escape);
Scenes.Press ("Animals");
Scenes.Press ("2");
DesolveSpriteTest paint = GameObject.Find ("Paint").GetComponent<DesolveSpriteTest> ();
Debug.Log ("Picture " + GlobalValues.currentImage + " shown: " + (paint.Border.sprite != null) + ", snapshot taken: " + GlobalValues.textureLoaded);
Scenes.Press ("Brushes");
Scenes.Press ("Brush");
Scenes.Press ("Properties");
GameObject.Find ("BrushSizeSlider").GetComponent<Slider> ().value = 20;
GameObject.Find ("BrushOptacitySlider").GetComponent<Slider> ().value = 0.5f;
GameObject.Find ("EnableBoundryCheck").GetComponent<Toggle> ().isOn = false;
Engine.Frame ();
Debug.Log ("Brush size " + PaintingScript.lineWidth + ", opacity " + PaintingScript.strokeWidth + ", boundary check " + PaintingScript.EnableBoundryCheck);
Scenes.Press ("BackToBar");
Scenes.Press ("Brushes");
Scenes.Press ("Fill");
paint.ImageToFill.sprite.texture.FloodFillArea (0, 0, new Color (1, 0, 0));
Debug.Log ("Filled from the corner: " + paint.ImageToFill.sprite.texture.GetPixels32 () [0]);
Scenes.Press ("SaveMenu");
Scenes.Press ("Save");
Scenes.Press ("Share");
Scenes.Press ("Restore");
Debug.Log ("Restored to the snapshot: " + paint.ImageToFill.sprite.texture.GetPixels32 () [0]);
// The paint screen's own way back is not among these scripts, so the host returns to Home.
Engine.Load ("Home");
Engine.Frames (2);
Scenes.Key (KeyCode.Escape);
return Engine.quit ? 0 : 1;
