using UnityEngine;

/// <summary>
/// The trail behind a flying character: its renderers are off until the flight starts.
/// </summary>
public class LocusController : MonoBehaviour
{
	void Awake ()
	{
		LocusEnabled(false);
	}

	public void LocusEnabled(bool isEnabled)
	{
		Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
		for (int i = 0; i < renderers.Length; i++)
		{
			renderers[i].enabled = isEnabled;
		}
	}
}
