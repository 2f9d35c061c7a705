/*
 * Merges a painted sprite texture with its outline texture, restores it from a saved pixel
 * snapshot, and saves or shares the result. Awake clears GlobalValues.textureLoaded when the
 * current image differs from the previous one, so the next LoadStartImage call takes a fresh
 * snapshot into the static resetColorPixels that RestoreStartImage writes back. ImageToTillTexture
 * is assigned only in MergeImages, so MergeImages must run before LoadStartImage or
 * RestoreStartImage. SaveImage and ShareImagepublic both merge first, so the outline is baked into
 * the texture before it is written out, and ShareImage hands a PNG copy to an Android send intent.
 */
using UnityEngine;
using System.IO;
using System;
public class DesolveSpriteTest : MonoBehaviour {

	public GoogleAnalyticsV3 googleAnalytics;
	public SpriteRenderer ImageToFill;
	public SpriteRenderer Border;
	private Texture2D ImageToTillTexture;
	private Texture2D borderTexture;
	
	Texture2D sp_t;	
	static public Texture2D t = null;
	Texture2D texture;
	/// <summary>
	/// checks
	/// </summary>
	public static bool share;
	/// <summary>
	/// Static, so it persists across scene loads; it is taken once per image, guarded by
	/// GlobalValues.textureLoaded, and must match the texture's pixel count when written back.
	/// </summary>
	public static Color32[] resetColorPixels;


	void Awake()
	{

		// Opening a different image resets the flag so LoadStartImage snapshots the new one;
		// reopening the same image keeps the existing snapshot.
		if(!GlobalValues.currentImage.Equals(GlobalValues.Previous))
		{
			GlobalValues.textureLoaded = false;
			GlobalValues.Previous = GlobalValues.currentImage;
		}
	}
	public void SaveImage()
	{
		MergeImages ();		
		// The name is the product name followed by a timestamp in year-month-day-hourminutesecond
		// form.
		string filename = Application.productName +System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss");
		ScreenshotManager.SaveImage(ImageToTillTexture,filename,"Png");
	}
	public void RestoreStartImage()
	{ 
		// Apply after SetPixels32 uploads the restored pixels so the sprite shows them.
		ImageToTillTexture.SetPixels32(resetColorPixels);		
		ImageToTillTexture.Apply();
		
	}
	public void LoadStartImage()
	{
		if(!GlobalValues.textureLoaded)
		{
			resetColorPixels = ImageToTillTexture.GetPixels32();		
			GlobalValues.textureLoaded = true;
		}
	}
	public void MergeImages()
	{		
		// Works in place on the sprite's own texture. Running it again gives the same colours,
		// because pixels under the outline take the outline colour again and the others keep their
		// painted colour.
		ImageToTillTexture = ImageToFill.sprite.texture; 
		borderTexture = Border.sprite.texture;		
		int paintedCount = 0;
		int borderCount = 0;
		Color32[] ImageTexturePixels = ImageToTillTexture.GetPixels32();
		Color32[] borderTexturePixels = borderTexture.GetPixels32();
		// Sized to the painted texture; if the outline texture has fewer pixels, the entries past
		// its length keep the default Color32, all channels zero.
		Color32[] ResultPixels = new Color32[ImageTexturePixels.Length];
		for(int i = 0; i < Mathf.Min(ImageTexturePixels.Length, borderTexturePixels.Length); i++)
		{
			// A border pixel with alpha 100 or more (out of 255) counts as outline, and its colour
			// wins. Below 100, the painted colour shows. RGB is copied and the result is opaque.
			ResultPixels[i].a = 255;
			if(borderTexturePixels[i].a >= 100)
			{			
				ResultPixels[i].r = borderTexturePixels[i].r;
				ResultPixels[i].g = borderTexturePixels[i].g;
				ResultPixels[i].b = borderTexturePixels[i].b;
				borderCount++;
			}
			if(borderTexturePixels[i].a < 100)
			{
				paintedCount++;
				ResultPixels[i].r = ImageTexturePixels[i].r;
				ResultPixels[i].g = ImageTexturePixels[i].g;
				ResultPixels[i].b = ImageTexturePixels[i].b;						
			}		
		}		
		print (borderTexturePixels[1]);
		// Without Apply the changed pixel array would not reach the displayed texture.
		ImageToTillTexture.SetPixels32(ResultPixels);		
		ImageToTillTexture.Apply();		
	}

	/// <summary>
	/// Merges first so the shared picture includes the outline, then logs a PaintUI/ShareImage
	/// analytics event.
	/// </summary>
	public void ShareImagepublic()
	{
		MergeImages ();	
		ShareImage(ImageToTillTexture);		
		googleAnalytics.LogEvent(new EventHitBuilder()
		                         .SetEventCategory("PaintUI")
		                         .SetEventAction("ShareImage"));
	}

	public void ShareImage(Texture2D texture)
	{
		string appdiscription = "Loving "+Application.productName+"! You can make your own arts using it.";
		
		string appurl = "https://play.google.com/store/apps/details?id="+Application.bundleIdentifier;
		print ("called");
		// Any exception from encoding, writing the file or the Java calls ends the share with
		// nothing further done.
		try {
			
			byte[] pngTextureAsBytes = texture.EncodeToPNG();
			string imageFilePath = System.IO.Path.Combine(Application.persistentDataPath, (System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss")+".png"));
			File.WriteAllBytes(imageFilePath, texture.EncodeToPNG());
			File.WriteAllBytes(imageFilePath, pngTextureAsBytes);
			
			// Builds an ACTION_SEND intent through Unity's Java bridge with the image stream,
			// share text and subject, then starts it from Unity's current activity.
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://"+imageFilePath);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), appdiscription +"\n" + appurl);
			
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
			// This second setType replaces text/plain, so the intent goes out with the image/jpeg
			// type.
			intentObject.Call<AndroidJavaObject>("setType", "image/jpeg");
			
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			
			currentActivity.Call("startActivity", intentObject);
		}
		catch ( System.Exception e ) {
			
			
		}
	}
	
}
