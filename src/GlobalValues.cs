using UnityEngine;
/// <summary>
/// Values the scenes share for the whole run. The last three packs are the bonus ones, unlocked by
/// rating, liking the page and installing the other app.
/// </summary>
public static class GlobalValues {

	public static string[] LevelPackName = new string[]{
		"Animals", "Birds", "Flowers", "Fruits", "Fish", "Vehicles", "Toys", "Dinosaurs", "Insects", "Space"
	};
	/// <summary>
	/// Number of pictures of each pack, filled by LoadData.
	/// </summary>
	public static int[] catLength;
	public static int currtCat;
	public static string galleryName = "";
	public static string currentImage = "";
	public static string Previous = "";
	public static string previousScene = "";
	public static bool textureLoaded;
	/// <summary>
	/// 1 fill, 2 brush, 3 texture.
	/// </summary>
	public static int BrushType = 1;
	public static int purchaseType;
	// Placeholders: they name no real app or page.
	public static string DownlaodAppLink = "com.example.otherapp";
	public static string fb = "fb://page/000000000000000";
	public static string facebook = "https://www.facebook.com/examplepage";
	public static string playstore = "market://details?id=";

	/// <summary>
	/// Counts the pictures of each pack in Resources: "Pack/Pack1", "Pack/Pack2", … until one is missing.
	/// </summary>
	public static void LoadData()
	{
		catLength = new int[LevelPackName.Length];
		for (int i = 0; i < LevelPackName.Length; i++) {
			while (Resources.Load (LevelPackName [i] + "/" + LevelPackName [i] + (catLength [i] + 1), typeof(Sprite)) != null) {
				catLength [i]++;
			}
		}
	}
}
