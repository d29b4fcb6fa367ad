/*
 * Status background that shows one of five images, one per character. It shows and hides with
 * isShowCCSet like the portraits. Each time it reappears, it rebroadcasts the saved chara_id to
 * the ChangeText receivers under it.
 */
using UnityEngine;

public class CCStatusBG : MonoBehaviour {

	private float ww, hh;
	
	private SpriteRenderer sr;
	public Sprite[] sp = new Sprite[5];

	// Use this for initialization
	void Start () {
		
		ww = OideGlobal.scW / 640f;
		hh = OideGlobal.scH / 1136f;

		// 位置設定
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW * 3f / 4f - 30f * hh, OideGlobal.yPos - 150 * hh, 1));
		
		var rightTopPos = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
		this.gameObject.transform.localScale = new Vector3(rightTopPos.x*200/640f, rightTopPos.x*200/640f, 1);

		sr = this.gameObject.GetComponent<SpriteRenderer>();

		// The index is chara_id - 1 (id 5 gives sp[4]), so chara_id must be 1 to 5 when this runs.
		sr.sprite = sp[OideGlobal.chara_id - 1];

	}

	// Update is called once per frame
	void Update () {
		/* ここのアクションはここでとる */
		if(OideGlobal.isShowCCSet){
			// 表示中
			if(this.transform.position.y < -10){
				Show();
			}
		}else{
			// 非表示
			if(this.transform.position.y > -10){
				Hide();
			}
		}

	}

	void Hide () {
		this.gameObject.transform.position = new Vector3(0 , -100, 0f);
	}

	void Show () {
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW * 3f / 4f - 30f * hh, OideGlobal.yPos - 150 * hh, 1));
		// BroadcastMessage reaches ChangeText on this object and all its children;
		// DontRequireReceiver keeps objects without that method from raising an error.
		this.gameObject.BroadcastMessage("ChangeText", OideGlobal.chara_id - 1, SendMessageOptions.DontRequireReceiver);
	}

	public void ChangeSprite (int i) {
		sr.sprite = sp[i];
		// A picked portrait's level, voice and album texts follow it.
		this.gameObject.BroadcastMessage("ChangeText", i, SendMessageOptions.DontRequireReceiver);
	}

}
