// Stand-in for the ScreenshotManager plug-in, which saves into the phone's gallery: here the PNG goes
// into a Pictures folder under Application.persistentDataPath.
using System.IO;
using UnityEngine;

public class ScreenshotManager
{
	public static void SaveImage (Texture2D texture, string fileName, string fileType)
	{
		string folder = Directory.CreateDirectory (Path.Combine (Application.persistentDataPath, "Pictures")).FullName;
		string file = Path.Combine (folder, fileName + "." + fileType.ToLower ());
		File.WriteAllBytes (file, texture.EncodeToPNG ());
		Debug.Log ("Saved " + file);
	}
}
