/*
 * Tests the paint scene on a 32 by 32 picture: opening and snapshotting the picture, the bottom
 * bar's panels and tool buttons, merging the outline into the painted layer, saving, sharing and
 * restoring. The last tests call the flood fill extensions directly on small column textures.
 * Tests reach the paint component through OpenPicture, which sets the gallery and image in
 * GlobalValues before loading the scene.
 */
using System;
using System.IO;
using System.Linq;
using StbImageSharp;
using UnityEngine;
using Xunit;

public class PaintTests : GameTest
{
	static readonly Color red = new Color (1, 0, 0);

	public PaintTests ()
	{
		// Each test starts with no previous picture and with brush type 1, which the fill tool
		// also selects.
		GlobalValues.Previous = "";
		GlobalValues.BrushType = 1;
	}

	static DesolveSpriteTest OpenPicture (string image)
	{
		GlobalValues.galleryName = "Animals";
		GlobalValues.currentImage = image;
		Open ("PaintScene");
		return Find<DesolveSpriteTest> ("Paint");
	}

	/// <summary>
	/// The painted layer, which is the texture that fills, merges, saves and restores act on.
	/// </summary>
	static Texture2D Fill (DesolveSpriteTest paint) => paint.ImageToFill.sprite.texture;

	/// <summary>Five columns by three rows, each column of one colour.</summary>
	static Texture2D Columns (Func<int, Color> colour)
	{
		Texture2D texture = new Texture2D (5, 3);
		// Pixels run row by row, five per row, so i % 5 is the column. For example, i = 7 is
		// column 2 of the second row.
		texture.SetPixels (Enumerable.Range (0, 15).Select (i => colour (i % 5)).ToArray ());
		return texture;
	}

	[Fact]
	public void OpeningAPictureShowsItAndTakesItsSnapshotOncePerPicture ()
	{
		DesolveSpriteTest paint = OpenPicture ("Animals1");
		Texture2D border = paint.Border.sprite.texture;
		Assert.Equal ((32, 32), (border.width, border.height));
		Assert.Equal ((32, 32), (Fill (paint).width, Fill (paint).height));
		Assert.All (Fill (paint).GetPixels32 (), p => Assert.Equal (new Color32 (255, 255, 255, 255), p));
		// The snapshot is a static array. Opening the same picture again keeps the same instance,
		// and opening a different picture replaces it.
		Color32[] snapshot = DesolveSpriteTest.resetColorPixels;
		Assert.Equal (Fill (paint).GetPixels32 (), snapshot);
		OpenPicture ("Animals1");
		Assert.Same (snapshot, DesolveSpriteTest.resetColorPixels);
		OpenPicture ("Animals2");
		Assert.NotSame (snapshot, DesolveSpriteTest.resetColorPixels);
	}

	[Fact]
	public void BottomBarShowsOnePanelAtATimeAndFollowsTheTool ()
	{
		// The static brush settings are expected to be copied into the sliders and the toggle when
		// the scene opens.
		PaintingScript.lineWidth = 15;
		PaintingScript.strokeWidth = 0.5f;
		PaintingScript.EnableBoundryCheck = false;
		DesolveSpriteTest paint = OpenPicture ("Animals1");
		PintUIBtnPanels bar = Find<PintUIBtnPanels> ("Paint");
		Assert.Equal ((15f, 0.5f, false), (bar.BrushSizeSlider.value, bar.BrushOptacitySlider.value, bar.EnableBoundryCheck.isOn));
		GameObject[] panels = { bar.BottomBottons, bar.saveBtnPanel, bar.ZoomePanel, bar.BrushSelectPanel, bar.BrushProperties };
		string[] buttons = { "BackToBar", "SaveMenu", "Zoom", "Brushes", "Properties" };
		for (int i = 0; i < panels.Length; i++) {
			Scenes.Press (buttons [i]);
			// Assert.Single with a predicate requires exactly one panel to be active, and it must
			// be the panel that belongs to the button.
			Assert.Same (panels [i], Assert.Single (panels, p => p.activeSelf));
		}
		Scenes.Press ("Brush");
		// The brush tool sets type 2, returns to the bottom bar and shows the properties button.
		Assert.Equal (2, GlobalValues.BrushType);
		Assert.True (bar.BottomBottons.activeSelf && bar.BrushPropertiesBrn.activeSelf);
		Assert.Same (bar.BrushSprite [1], bar.BrushSelectImage.sprite);
		Scenes.Press ("Texture");
		Assert.Same (bar.BrushSprite [2], bar.BrushSelectImage.sprite);
		Assert.True (bar.BrushPropertiesBrn.activeSelf);
		// The fill tool merges the outline into the picture first.
		paint.Border.sprite.texture.SetPixels32 (Enumerable.Repeat (new Color32 (0, 0, 0, 255), 32 * 32).ToArray ());
		// With the outline all black, pixel 0 of the painted layer turns black, which shows the
		// fill tool merged before switching.
		Scenes.Press ("Fill");
		Assert.Equal (1, GlobalValues.BrushType);
		Assert.False (bar.BrushPropertiesBrn.activeSelf);
		Assert.Same (bar.BrushSprite [0], bar.BrushSelectImage.sprite);
		Assert.Equal (new Color32 (0, 0, 0, 255), Fill (paint).GetPixels32 () [0]);
		// Slider and toggle changes reach the static settings and the labels only after a frame
		// has run.
		bar.BrushSizeSlider.value = 20;
		bar.BrushOptacitySlider.value = 0.25f;
		bar.EnableBoundryCheck.isOn = true;
		Engine.Frame ();
		Assert.Equal ((20f, 0.25f, true), (PaintingScript.lineWidth, PaintingScript.strokeWidth, PaintingScript.EnableBoundryCheck));
		Assert.Equal (("20", "0.25"), (bar.BrushSize.text, bar.Optacity.text));
	}

	[Fact]
	public void MergeKeepsOutlineFromAlpha100AndShowsThePaintBelowItOpaque ()
	{
		DesolveSpriteTest paint = OpenPicture ("Animals1");
		Color32[] border = paint.Border.sprite.texture.GetPixels32 ();
		// Outline alpha 100 is expected to be kept and alpha 99 dropped. Where the outline is
		// dropped, paint with alpha 0 shows at full opacity.
		border [0] = new Color32 (10, 20, 30, 100);
		border [1] = new Color32 (10, 20, 30, 99);
		paint.Border.sprite.texture.SetPixels32 (border);
		Color32[] painted = Fill (paint).GetPixels32 ();
		painted [0] = painted [1] = new Color32 (200, 0, 0, 0);
		Fill (paint).SetPixels32 (painted);
		paint.MergeImages ();
		Color32[] merged = Fill (paint).GetPixels32 ();
		Assert.Equal (new Color32 (10, 20, 30, 255), merged [0]);
		Assert.Equal (new Color32 (200, 0, 0, 255), merged [1]);
	}

	[Fact]
	public void SaveWritesTheMergedPictureAsPng ()
	{
		DesolveSpriteTest paint = OpenPicture ("Animals1");
		Fill (paint).FloodFillArea (0, 0, red);
		Scenes.Press ("Save");
		// Exactly one file must match: a PNG in the Pictures folder whose name starts with the
		// product name.
		string file = Assert.Single (Directory.GetFiles (Path.Combine (Application.persistentDataPath, "Pictures"), Application.productName + "*.png"));
		ImageResult png = ImageResult.FromMemory (File.ReadAllBytes (file), ColorComponents.RedGreenBlueAlpha);
		// The decoded RGBA bytes must equal the painted layer byte for byte.
		Assert.Equal (Fill (paint).GetPixels32 ().SelectMany (c => new[] { c.r, c.g, c.b, c.a }), png.Data);
		Assert.Equal (new Color32 (255, 0, 0, 255), Fill (paint).GetPixels32 () [0]);
	}

	[Fact]
	public void ShareWritesThePngAndStartsTheIntent ()
	{
		OpenPicture ("Animals1");
		Scenes.Press ("Share");
		// Sharing writes its PNG to the data folder itself rather than to Pictures.
		string file = Assert.Single (Directory.GetFiles (Application.persistentDataPath, "*.png"));
		Assert.Contains ("Android android.net.Uri.parse(file://" + file + ")", log.ToString ());
		Assert.Contains ("Android currentActivity.startActivity(android.content.Intent)", log.ToString ());
		Assert.Contains ("Analytics event PaintUI/ShareImage", log.ToString ());
	}

	[Fact]
	public void RestoreBringsBackTheSnapshot ()
	{
		DesolveSpriteTest paint = OpenPicture ("Animals1");
		Color32[] start = Fill (paint).GetPixels32 ();
		Fill (paint).FloodFillArea (0, 0, red);
		Assert.NotEqual (start, Fill (paint).GetPixels32 ());
		Scenes.Press ("Restore");
		Assert.Equal (start, Fill (paint).GetPixels32 ());
	}

	[Fact]
	public void FloodFillAreaFillsTheTouchedRegionAndRefusesBlack ()
	{
		// The black column 2 separates the two white areas. A fill from (0, 1) reaches only
		// columns 0 and 1, and a fill started on black changes nothing.
		Texture2D texture = Columns (x => x == 2 ? Color.black : Color.white);
		texture.FloodFillArea (0, 1, red);
		Color[] filled = Columns (x => x < 2 ? red : x == 2 ? Color.black : Color.white).GetPixels ();
		Assert.Equal (filled, texture.GetPixels ());
		texture.FloodFillArea (2, 1, red);
		Assert.Equal (filled, texture.GetPixels ());
	}

	[Fact]
	public void FloodFillBorderFillsEveryColourUpToTheBorder ()
	{
		Color blue = new Color (0, 0, 1);
		Texture2D texture = Columns (x => x == 0 ? blue : x == 2 ? Color.black : Color.white);
		texture.FloodFillBorder (1, 1, red, Color.black);
		// The fill passes through both blue and white and stops only at the black border column,
		// leaving columns 3 and 4 white.
		Assert.Equal (Columns (x => x < 2 ? red : x == 2 ? Color.black : Color.white).GetPixels (), texture.GetPixels ());
	}
}
