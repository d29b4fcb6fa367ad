/*
 * Picks the background sprite and sets OideGlobal.yPos, which KiyakuBG2 and both buttons read,
 * from the screen height normalised to a 640-wide width. It runs in Awake so yPos is ready before
 * any of their Start methods. Example: 640x1136 gives 1136, so yPos = 1136 - 135 = 1001 and sprite
 * 0; 640x960 gives 960, so yPos = scH and sprite 1.
 */
using UnityEngine;

public class KiyakuBG : MonoBehaviour
{
	private SpriteRenderer sr;
	public Sprite[] sp = new Sprite[3];
	
	
	void Awake()
    {
    	sr = this.gameObject.GetComponent<SpriteRenderer> ();
    	
    	//背景がすり硝子だと段差ができるので
		float sc = OideGlobal.scH * (640f/OideGlobal.scW);
    	
    	if (sc < 1000) {
    		OideGlobal.yPos = OideGlobal.scH;
    		sr.sprite = sp[1];
    	}else {
    		OideGlobal.yPos = OideGlobal.scH - (135f * (OideGlobal.scW / 640f));
    		sr.sprite = sp[0];
    	}
    }

    void Start () {
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, OideGlobal.scH,1));
		Vector2 p = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
        this.gameObject.transform.localScale = new Vector3(p.x * 200f / 640f, p.x * 200f / 640f, 1);
	}
}
