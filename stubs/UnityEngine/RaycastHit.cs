// Stand-in for the Unity engine's RaycastHit (UnityEngine): the collider a ray hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		Collider m_collider;
		internal float distance;

		internal RaycastHit (Collider collider, float distance)
		{
			m_collider = collider;
			this.distance = distance;
		}

		public Collider collider { get { return m_collider; } }

		public Transform transform { get { return m_collider == null ? null : m_collider.transform; } }
	}
}
