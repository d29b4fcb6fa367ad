// Stand-in for the Unity engine's Rigidbody2D (UnityEngine): a body that falls under gravity unless kinematic.
namespace UnityEngine
{
	public sealed class Rigidbody2D : Component
	{
		public bool isKinematic;
		internal Vector2 velocity;

		// Force mode, mass 1: the force acts for one fixed physics step (0.02 s).
		public void AddForce (Vector2 force) { velocity += force * 0.02f; }

		internal void Simulate (float dt)
		{
			if (isKinematic) return;
			velocity = new Vector2 (velocity.x, velocity.y - 9.81f * dt);
			Vector3 p = transform.position;
			transform.position = new Vector3 (p.x + velocity.x * dt, p.y + velocity.y * dt, p.z);
		}
	}
}
