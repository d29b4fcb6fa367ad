// Stand-in for the Unity engine's Physics (UnityEngine): a ray against the enabled BoxColliders of active objects.
namespace UnityEngine
{
	public class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			bool any = false;
			foreach (GameObject go in EngineHost.objects) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					BoxCollider box = c as BoxCollider;
					float d;
					if (box != null && box.enabled && box.Raycast (origin, direction, out d) && (any ? d < hitInfo.distance : d <= maxDistance)) {
						hitInfo = new RaycastHit (box, d);
						any = true;
					}
				}
			}
			return any;
		}
	}
}
