// Stand-in for the Unity engine's JsonUtility (UnityEngine): System.Text.Json over public fields only.
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions {
			IncludeFields = true,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver {
				Modifiers = { DropProperties }
			}
		};

		// The engine serialises fields, never properties.
		static void DropProperties (JsonTypeInfo info)
		{
			if (info.Kind != JsonTypeInfoKind.Object) return;
			for (int i = info.Properties.Count - 1; i >= 0; i--) {
				if (info.Properties[i].AttributeProvider is PropertyInfo) info.Properties.RemoveAt (i);
			}
		}

		// Fields missing from the json keep their initial values.
		public static T FromJson<T> (string json)
		{
			return JsonSerializer.Deserialize<T> (json, options);
		}

		public static string ToJson (object obj)
		{
			return JsonSerializer.Serialize (obj, obj.GetType (), options);
		}
	}
}
