// Stand-in for the Unity engine's Camera (UnityEngine): orthographic, looking down +z from its position.
namespace UnityEngine
{
	/// <summary>
	/// Maps points for an orthographic view that is orthographicSize tall from centre to edge;
	/// unlike Unity, it ignores the camera's rotation and projection mode.
	/// </summary>
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get {
				foreach (GameObject go in EngineHost.objects) {
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera> ();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ViewportToWorldPoint (Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3 (p.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2f * orthographicSize, p.z + v.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 s)
		{
			return ViewportToWorldPoint (new Vector3 (s.x / Screen.width, s.y / Screen.height, s.z));
		}

		public Vector3 WorldToScreenPoint (Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3 (((w.x - p.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width, ((w.y - p.y) / (2f * orthographicSize) + 0.5f) * Screen.height, w.z - p.z);
		}
	}
}
