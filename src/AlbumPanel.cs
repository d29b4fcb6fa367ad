/*
 * Logs the Album screen, starts the album BGM looping, and places the panel at screen point (0,
 * OideGlobal.yPos).
 */
using UnityEngine;

public class AlbumPanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GoogleAnalyticsManager.SendLogScreenName("Album");

		AudioManager.Instance.PlayBGM(EnumData.BGM.album, true);

		gameObject.transform.position = Camera.main.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (0, OideGlobal.yPos, 1.0f));
		
		Vector2 gazouSizeBlackRatio 		= Camera.main.ViewportToWorldPoint(new Vector2(1.0f, 1.0f));
		// The scale is the world x of the viewport's top-right corner times 200/640, applied
		// equally to x and y.
		gameObject.transform.localScale 	= new Vector3(gazouSizeBlackRatio.x*200/640, gazouSizeBlackRatio.x*200/640, 1.0f);
	}
}
