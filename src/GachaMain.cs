/*
 * Positions and scales the gacha root to the screen. Each frame while input is locked, it counts
 * down OideGlobal.canPressWait and turns canPress back on once that goes below zero; this is what
 * ends the 0.5 s locks the gacha buttons set.
 */
using UnityEngine;

public class GachaMain : MonoBehaviour {

	void Start () {
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW/2f, OideGlobal.yPos, 1f));
		Vector2 p = Camera.main.ViewportToWorldPoint(new Vector2(1f, 1f));
		gameObject.transform.localScale = new Vector3(p.x * 200f / 640f, p.x * 200f / 640f, 1f);
	}
	
	void Update () {
		if(!OideGlobal.canPress){
			OideGlobal.canPressWait -= Time.deltaTime;
			if(OideGlobal.canPressWait < 0f){
				OideGlobal.canPress = true;
			}
		}
	}
}
