using UnityEngine;

/// <summary>
/// On each start cut-in: removes it when its animation would end, animeTime seconds after it is
/// shown. PuzzleStartCutIn waits for exactly that before play begins.
/// </summary>
public class CutInAnimeDestroy : MonoBehaviour {

	public float animeTime = 2f;

	void Start () {
		Destroy(gameObject, animeTime);
	}
}
