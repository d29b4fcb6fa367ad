/*
 * Chooses the home background and sets shared layout values from the screen shape. Awake runs
 * before any Start, so objects that read yPos in Start see this value.
 */
using UnityEngine;

public class HomeBG : MonoBehaviour {
	
	SpriteRenderer sr;
	public Sprite[] sp = new Sprite[3];

	void Awake () {
		sr = gameObject.GetComponent<SpriteRenderer>();
		// h is the screen height at a 640-wide scale. For example, 1080x1920 gives h ≈ 1137.8,
		// which takes the last branch: yPos = 1920 - 135 * 1.6875 ≈ 1692.2.
		float h = OideGlobal.scH * (640f / OideGlobal.scW);
		// Shorter screens keep yPos at the top edge; from h 1000 up, yPos sits 135 scaled units
		// lower.
		if(h < 900f){
			OideGlobal.hyokohyoko = false;
			OideGlobal.yPos = OideGlobal.scH;
			sr.sprite = sp[1];
		}else if(h >= 900f && h < 1000f){
			OideGlobal.hyokohyoko = true;
			OideGlobal.yPos = OideGlobal.scH;
			sr.sprite = sp[2];
		}else if(h >= 1000f && h < 1050f){
			OideGlobal.hyokohyoko = false;
			OideGlobal.yPos = OideGlobal.scH - (135f * (OideGlobal.scW / 640f));
			sr.sprite = sp[0];
		}else if(h >= 1050f){
			OideGlobal.hyokohyoko = true;
			OideGlobal.yPos = OideGlobal.scH - (135f * (OideGlobal.scW / 640f));
			sr.sprite = sp[0];
		}
	}

	void Start () {
		gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, OideGlobal.scH, 1f));
		Vector2 p = Camera.main.ViewportToWorldPoint(new Vector2(1f, 1f));
		gameObject.transform.localScale = new Vector3(p.x * 200f / 640f, p.x * 200f / 640f, 1f);
	}
}
