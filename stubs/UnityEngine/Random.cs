// Stand-in for the Unity engine's Random (UnityEngine): one System.Random, seeded by InitState.
namespace UnityEngine
{
	public sealed class Random
	{
		static System.Random generator = new System.Random ();

		public static void InitState (int seed)
		{
			generator = new System.Random (seed);
		}

		// 0 to 1, both included.
		public static float value
		{
			get { return generator.Next (16777217) / 16777216f; }
		}

		// min to max, both included.
		public static float Range (float min, float max)
		{
			return min + (max - min) * value;
		}

		// min included, max excluded; min when they are equal.
		public static int Range (int min, int max)
		{
			return generator.Next (min, max);
		}
	}
}
