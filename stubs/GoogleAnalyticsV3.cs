// Stand-in for the Google Analytics plug-in (GoogleAnalyticsV3 and its hit builders): each screen
// and event hit is written to the log; nothing is sent to a server.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogScreen (AppViewHitBuilder builder) { Debug.Log ("Analytics screen " + builder.screenName + " " + builder.dimension); }

	public void LogEvent (EventHitBuilder builder) { Debug.Log ("Analytics event " + builder.category + "/" + builder.action); }
}

public class AppViewHitBuilder
{
	internal string screenName, dimension;

	public AppViewHitBuilder SetScreenName (string screenName) { this.screenName = screenName; return this; }

	public AppViewHitBuilder SetCustomDimension (int index, string value) { dimension = index + "=" + value; return this; }
}

public class EventHitBuilder
{
	internal string category, action;

	public EventHitBuilder SetEventCategory (string category) { this.category = category; return this; }

	public EventHitBuilder SetEventAction (string action) { this.action = action; return this; }
}
