using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GalleryTests : GameTest
{
	/// <summary>
	/// Returns the alpha of every CanvasGroup under the tile, in hierarchy order; the asserts below
	/// expect three per tile.
	/// </summary>
	static float[] Locks (Button tile) => Array.ConvertAll (tile.gameObject.GetComponentsInChildren<CanvasGroup> (), c => c.alpha);

	static void ScrollToAllPacks ()
	{
		// The gallery starts with 3 tiles and adds one per scroll, so 3 + 7 = 10 tiles, indices 0
		// to 9, which includes all the bonus tiles.
		for (int i = 0; i < 7; i++)
			Scenes.Scroll ();
	}

	[Fact]
	public void CategoryTilesStartAtThreeAndGrowOneAScrollUpToAllPacks ()
	{
		// The asserts below expect the first open to log "GallaryUI/Opened" and the second to log
		// "GallaryUI1/Opened", so the count is reset first.
		standardGallaryMain.galleryOpenCount = 0;
		Open ("MainGallery");
		Button[] tiles = Tiles ();
		Assert.Equal (3, tiles.Length);
		Assert.Equal ("Animals", tiles [0].name);
		Text label = tiles [0].gameObject.GetComponentInChildren<Text> ();
		Assert.Equal ("ANIMALS", label.text);
		Image[] images = tiles [0].gameObject.GetComponentsInChildren<Image> ();
		// Child order matters: the fourth Image is expected to hold the category sprite, and the
		// second to share the label's colour.
		Assert.NotNull (images [3].sprite);
		Assert.Equal (label.color, images [1].color);
		Assert.Contains ("Analytics event GallaryUI/Opened", log.ToString ());
		// Nine scrolls is two more than needed to reach 10 tiles, so the count is expected to stop
		// at 10 instead of growing to 12.
		for (int i = 0; i < 9; i++)
			Scenes.Scroll ();
		Assert.Equal (10, Tiles ().Length);
		Assert.Equal ("SPACE", Tiles () [9].gameObject.GetComponentInChildren<Text> ().text);
		Open ("MainGallery");
		Assert.Contains ("Analytics event GallaryUI1/Opened", log.ToString ());
		Scenes.Key (KeyCode.Escape);
		Assert.Equal ("Home", Application.loadedLevelName);
	}

	[Fact]
	public void CategoryColoursComeFromAllSix ()
	{
		Open ("MainGallery");
		standardGallaryMain gallery = Find<standardGallaryMain> ("Gallery");
		// Reads the private colour table and the private picker by reflection. The sets must be
		// equal, so after 300 picks any colour never returned, or any colour outside the table,
		// fails the test.
		Color[] colors = (Color[])typeof (standardGallaryMain).GetField ("colors", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (gallery);
		MethodInfo pick = typeof (standardGallaryMain).GetMethod ("returnCategoryColor", BindingFlags.NonPublic | BindingFlags.Instance);
		HashSet<Color> seen = new HashSet<Color> ();
		for (int i = 0; i < 300; i++)
			seen.Add ((Color)pick.Invoke (gallery, null));
		Assert.Equal (new HashSet<Color> (colors), seen);
	}

	[Fact]
	public void EachBonusTileShowsOnlyItsOwnLockUntilItsFlagIsStored ()
	{
		Open ("MainGallery");
		ScrollToAllPacks ();
		Button[] tiles = Tiles ();
		// Tile 6 shows no lock. Tiles 7, 8 and 9 each show only the lock at their own position 0,
		// 1 or 2.
		Assert.Equal (new float[] { 0, 0, 0 }, Locks (tiles [6]));
		Assert.Equal (new float[] { 1, 0, 0 }, Locks (tiles [7]));
		Assert.Equal (new float[] { 0, 1, 0 }, Locks (tiles [8]));
		Assert.Equal (new float[] { 0, 0, 1 }, Locks (tiles [9]));
		PlayerPrefs.SetInt ("rateUs", 1);
		PlayerPrefs.SetInt ("download", 1);
		// The locks are read again only after a reload, so this test does not require them to
		// change while the scene stays open.
		Open ("MainGallery");
		ScrollToAllPacks ();
		// With rateUs and download stored, the locks on tiles 7 and 9 are expected to be hidden.
		// Tile 8 is not checked.
		Assert.Equal (new float[] { 0, 0, 0 }, Locks (Tiles () [7]));
		Assert.Equal (new float[] { 0, 0, 0 }, Locks (Tiles () [9]));
	}

	[Fact]
	public void RegularTileOpensItsCategory ()
	{
		Open ("MainGallery");
		Scenes.Press ("Birds");
		Assert.Equal ("SubGallery", Application.loadedLevelName);
		// Birds is expected to be category index 1.
		Assert.Equal (1, GlobalValues.currtCat);
		Assert.Contains ("Analytics event GallaryUI/Birds", log.ToString ());
	}

	[Fact]
	public void OfflineBonusTilesWarnForTwoSecondsAndStoreNothing ()
	{
		Open ("MainGallery");
		ScrollToAllPacks ();
		CanvasGroup warning = Find<CanvasGroup> ("Warning");
		for (int pack = 7; pack < 10; pack++) {
			Scenes.Press (GlobalValues.LevelPackName [pack]);
			// The warning shows right after the press and is expected to be hidden again within 20
			// frames.
			Assert.Equal (1, warning.alpha);
			Engine.Frames (20);
			Assert.Equal (0, warning.alpha);
		}
		Assert.Equal ("MainGallery", Application.loadedLevelName);
		// The three flags add up to 0 only if none of rateUs, likeus or download was stored.
		Assert.Equal (0, PlayerPrefs.GetInt ("rateUs", 0) + PlayerPrefs.GetInt ("likeus", 0) + PlayerPrefs.GetInt ("download", 0));
		Assert.DoesNotContain ("OpenURL", log.ToString ());
	}

	[Fact]
	public void OnlineBonusTilesStoreRateAndLikeAndOpenTheirPages ()
	{
		// Binding to port 0 lets the system choose a free port. The listener is stopped so
		// HttpListener can take that port.
		TcpListener free = new TcpListener (IPAddress.Loopback, 0);
		free.Start ();
		string address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop ();
		using HttpListener server = new HttpListener ();
		server.Prefixes.Add (address);
		server.Start ();
		// Answers every request with an empty response, so any request to the address gets a
		// reply.
		Task.Run (() => { while (true) server.GetContext ().Response.Close (); });
		// Replaces GameTest's unreachable address, so the gallery sees itself as online.
		WWW.server = address;

		Open ("MainGallery");
		ScrollToAllPacks ();
		Scenes.Press (GlobalValues.LevelPackName [7]);
		Assert.Equal (1, PlayerPrefs.GetInt ("rateUs", 0));
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier, log.ToString ());
		Scenes.Press (GlobalValues.LevelPackName [8]);
		Assert.Equal (1, PlayerPrefs.GetInt ("likeus", 0));
		Assert.Contains ("OpenURL " + GlobalValues.facebook, log.ToString ());
		Scenes.Press (GlobalValues.LevelPackName [9]);
		// The download flag stays 0 even though its page opens.
		Assert.Equal (0, PlayerPrefs.GetInt ("download", 0));
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=" + GlobalValues.DownlaodAppLink, log.ToString ());
		Assert.Equal ("MainGallery", Application.loadedLevelName);
		// Pack 7 now has its stored flag, so it opens like a normal category with index 7.
		Scenes.Press (GlobalValues.LevelPackName [7]);
		Assert.Equal ("SubGallery", Application.loadedLevelName);
		Assert.Equal (7, GlobalValues.currtCat);
	}

	[Fact]
	public void PictureGalleryGrowsToCatLengthAndOpensTheClickedPicture ()
	{
		GlobalValues.currtCat = 1;
		Open ("SubGallery");
		Assert.Equal ("BIRDS", Find<Text> ("Label").text);
		// The grid starts with 3 pictures and stops at 4 after three scrolls, which matches a
		// category length of 4.
		Assert.Equal (3, Tiles ().Length);
		Assert.NotNull (Tiles () [0].gameObject.GetComponentsInChildren<Image> () [1].sprite);
		for (int i = 0; i < 3; i++)
			Scenes.Scroll ();
		Assert.Equal (4, Tiles ().Length);
		// Pressing tile "2" is expected to open picture "Birds2", so picture names are the gallery
		// name followed by the tile's name.
		Scenes.Press ("2");
		Assert.Equal ("PaintScene", Application.loadedLevelName);
		Assert.Equal (("Birds", "Birds2", "SubGallery"), (GlobalValues.galleryName, GlobalValues.currentImage, GlobalValues.previousScene));
		Assert.Contains ("Analytics event Birds/Birds2", log.ToString ());
		Open ("SubGallery");
		Scenes.Key (KeyCode.Escape);
		Assert.Equal ("MainGallery", Application.loadedLevelName);
	}
}
