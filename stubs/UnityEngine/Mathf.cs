// Stand-in for the Unity engine's Mathf (UnityEngine).
using System;

namespace UnityEngine
{
	public struct Mathf
	{
		public static int FloorToInt (float f) { return (int)Math.Floor (f); }
		public static int CeilToInt (float f) { return (int)Math.Ceiling (f); }
		// Halves go to the even number, as in the engine.
		public static int RoundToInt (float f) { return (int)Math.Round (f); }
		public static int Max (int a, int b) { return Math.Max (a, b); }
	}
}
