// Stand-in for the Unity engine's Scene (UnityEngine.SceneManagement): its name.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		string m_name;

		internal Scene (string name) { m_name = name; }

		public string name { get { return m_name; } }
	}
}
