/*
 * Shop screen root. It reports the screen name to Google Analytics, centers itself at yPos and
 * scales to the visible width.
 */
using UnityEngine;

public class ShopMain : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        GoogleAnalyticsManager.SendLogScreenName("Shop");
        this.gameObject.transform.position = Camera.main.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (OideGlobal.scW / 2.0f, OideGlobal.yPos, 1));
		Vector2 mbx = Camera.main.ViewportToWorldPoint (new Vector2 (1, 1));
		this.gameObject.transform.localScale = new Vector3 (mbx.x * 200 / 640, mbx.x * 200 / 640, 1);
	}

	void Update(){
		// サーバー通信中はpressができない仕様に実装
		// その為ここで配置
		if (OideGlobal.canPress == false) {
			// Counts canPressWait down while input is locked and restores canPress once it goes
			// below zero; 0.3 takes about 18 frames at 60 fps.
			OideGlobal.canPressWait -= Time.deltaTime;
			if (OideGlobal.canPressWait < 0) {
				OideGlobal.canPress = true;
			}
		}
	}
}
