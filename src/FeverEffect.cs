using UnityEngine;

/// <summary>
/// Shows the fever effect object while fever lasts.
/// </summary>
public class FeverEffect : MonoBehaviour
{
	public GameObject effect;

	void Start ()
	{
		effect.SetActive(false);
	}

	public void FeverEffectStart()
	{
		effect.SetActive(true);
	}

	public void FeverEffectStop()
	{
		effect.SetActive(false);
	}
}
