// Stand-in for the SocialConnector native-share plug-in: records and logs each shared text.
using UnityEngine;
using System.Collections.Generic;

public static class SocialConnector
{
	public static List<string> shared = new List<string>();

	public static void Share (string text)
	{
		shared.Add(text);
		Debug.Log("[share] " + text);
	}
}
