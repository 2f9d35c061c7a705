using UnityEngine;
/// <summary>
/// Asks Android's package manager whether an app is installed.
/// </summary>
public class CheckFacebookAppInstall {

	// Answers false when the app is missing or the Android bridge fails.
	public static bool checkPackageAppIsPresent(string package)
	{
		try {
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
			AndroidJavaObject launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", package);
			return launchIntent != null;
		}
		catch (System.Exception) {
			return false;
		}
	}
}
