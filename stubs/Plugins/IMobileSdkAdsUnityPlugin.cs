// Stand-in for the i-mobile ad SDK's Unity bridge: records and logs each call.
using UnityEngine;
using System.Collections.Generic;

public static class IMobileSdkAdsUnityPlugin
{
	public static List<string> calls = new List<string>();

	public static void registerFullScreen (string publisherId, string mediaId, string spotId)
	{
		Record("registerFullScreen " + publisherId + " " + mediaId + " " + spotId);
	}

	public static void start (string spotId)
	{
		Record("start " + spotId);
	}

	public static void show (string spotId)
	{
		Record("show " + spotId);
	}

	static void Record (string call)
	{
		calls.Add(call);
		Debug.Log("[ad] i-mobile " + call);
	}
}
