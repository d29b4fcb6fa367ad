// Stand-in for the Google Analytics wrapper: records and logs each screen name sent.
using UnityEngine;
using System.Collections.Generic;

public static class GoogleAnalyticsManager
{
	public static string lastScreenName;
	public static List<string> screenNames = new List<string>();

	public static void SendLogScreenName (string name)
	{
		lastScreenName = name;
		screenNames.Add(name);
		Debug.Log("[analytics] screen " + name);
	}
}
