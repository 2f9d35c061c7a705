using UnityEngine;
/// <summary>
/// Opens the picture chosen in the gallery, and holds the brush settings that the bottom bar writes.
/// </summary>
public class PaintingScript : MonoBehaviour {

	public static bool EnableBoundryCheck = true;
	public static float lineWidth = 10f;
	public static float strokeWidth = 1f;

	public DesolveSpriteTest desolveSpriteTest;

	void Start () {
		// The picture is the outline; a white texture of its size is painted under it.
		Sprite border = Resources.Load (GlobalValues.galleryName + "/" + GlobalValues.currentImage, typeof(Sprite)) as Sprite;
		desolveSpriteTest.Border.sprite = border;
		Texture2D fill = new Texture2D (border.texture.width, border.texture.height);
		Color32[] white = new Color32[fill.width * fill.height];
		for (int i = 0; i < white.Length; i++) {
			white [i] = Color.white;
		}
		fill.SetPixels32 (white);
		fill.Apply ();
		desolveSpriteTest.ImageToFill.sprite = Sprite.Create (fill, new Rect (0, 0, fill.width, fill.height), new Vector2 (0.5f, 0.5f));
		// RestoreStartImage needs both.
		desolveSpriteTest.MergeImages ();
		desolveSpriteTest.LoadStartImage ();
	}
}
