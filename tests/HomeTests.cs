/*
 * Checks that the home screen loads category data, creates the banner and notification objects
 * only on a run's first start, and that its buttons and Escape lead where expected. It also checks
 * that the banner's visibility reaches the "ad" bool on both galleries' animators, and that a
 * failed ad load clears it.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class HomeTests : GameTest
{
	/// <summary>
	/// Sets HomeUIScript's private static "ad" field by reflection, so the next Home load runs its
	/// first-start branch.
	/// </summary>
	static void FirstStartOfRun () { typeof (HomeUIScript).GetField ("ad", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, true); }

	[Fact]
	public void HomeLoadsDataCreatesBannerOnceAndOpensGallery ()
	{
		FirstStartOfRun ();
		// Clearing catLength makes Home load it again. The result is expected to be 4 for each of
		// 10 categories.
		GlobalValues.catLength = null;
		Open ("Home");
		Assert.Equal (new[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 }, GlobalValues.catLength);
		Assert.Contains ("Analytics screen HomeUI", log.ToString ());
		Assert.NotNull (GameObject.Find ("Addbanner(Clone)"));
		Assert.NotNull (GameObject.Find ("notifications(Clone)"));
		Open ("Home");
		// The second load must not create the objects again.
		Assert.Null (GameObject.Find ("Addbanner(Clone)"));
		Assert.Null (GameObject.Find ("notifications(Clone)"));
		Scenes.Press ("Open");
		Assert.Equal ("MainGallery", Application.loadedLevelName);
		Assert.Contains ("Analytics event HomeUI/Play", log.ToString ());
		Open ("Home");
		Scenes.Press ("Back");
		Assert.Equal ("MainGallery", Application.loadedLevelName);
		Open ("Home");
		Scenes.Key (KeyCode.Escape);
		Assert.True (Engine.quit);
	}

	[Fact]
	public void BannerLoadSetsBothGalleriesAdFlagAndFailureClearsIt ()
	{
		FirstStartOfRun ();
		AdBanner.IsBannerVissible = false;
		Open ("Home");
		AdBanner banner = Find<AdBanner> ("Addbanner(Clone)");
		Assert.True (AdBanner.IsBannerVissible);
		Scenes.Press ("Open");
		Assert.True (Find<Animator> ("Gallery").GetBool ("ad"));
		GlobalValues.currtCat = 0;
		Open ("SubGallery");
		Assert.True (Find<Animator> ("Gallery").GetBool ("ad"));
		// After the failure and one frame, the open gallery's animator is expected to drop "ad".
		banner.FireAdFailedToLoad ("no fill");
		Engine.Frame ();
		Assert.False (Find<Animator> ("Gallery").GetBool ("ad"));
	}
}
