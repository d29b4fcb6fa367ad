// Stand-in for the Unity engine's Resources (UnityEngine): Load gives a blank placeholder asset named after its path.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Resources
	{
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object> ();

		public static T Load<T> (string path) where T : Object { return (T)Load (path, typeof (T)); }

		public static Object Load (string path) { return Load (path, typeof (Object)); }

		static Object Load (string path, Type type)
		{
			string key = type.FullName + ":" + path;
			Object asset;
			if (!cache.TryGetValue (key, out asset)) {
				asset = (Object)Activator.CreateInstance (type, true);
				asset.name = path;
				cache[key] = asset;
			}
			return asset;
		}

		public static AsyncOperation UnloadUnusedAssets () { return new AsyncOperation (); }
	}
}
