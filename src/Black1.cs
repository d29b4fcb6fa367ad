/*
 * Dims the screen behind a dialog. A sprite much larger than the camera view waits below the scene
 * while OideGlobal.isShowDialog is false. It moves to the screen centre with a half-transparent
 * white tint while that flag is true.
 */
using UnityEngine;

public class Black1 : MonoBehaviour {

	private float hh, ww;
	private SpriteRenderer sr;

	// Use this for initialization
	void Start () {
		hh = OideGlobal.scH / 1136f;
		ww = OideGlobal.scW / 640f;

		this.gameObject.transform.position = new Vector3(0, -100, 0);
		var rightTopPos = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
		// The scale is 200 times the world coordinates of the viewport's top-right corner, so the
		// sprite's size follows the camera's visible extent on any aspect ratio.
		this.gameObject.transform.localScale = new Vector3(rightTopPos.x*200, rightTopPos.y*200, 1);

		sr = this.gameObject.GetComponent<SpriteRenderer>();

	}
	
	// Update is called once per frame
	void Update () {

		// ダイアログ表示中
		if(OideGlobal.isShowDialog){
			// 下から中心へ出現中
			if(this.gameObject.transform.position.y < -50){
				// A y below -50 means the sprite is still parked, so Show runs once per opening
				// rather than every frame.
				Show();
			}
		}else{
			// 中心から下へ消滅させる
			if(this.gameObject.transform.position.y > -50){
				Hide();
			}
		}

	}

	void Show () {
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW / 2f     , OideGlobal.scH / 2f     , 1));
		sr.color = new Color(1,1,1, 0.5f);
	}

	void Hide () {
		this.gameObject.transform.position = new Vector3(0 , -100, 0f);
	}
}
