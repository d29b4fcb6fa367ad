/*
 * Marker that highlights the currently picked portrait. Start copies the saved chara_id into
 * charaIdTmp. While isShowCCSet is true, the marker sits 0.4 left of and 0.2 below the portrait
 * object for that id; otherwise it is parked at y = -100.
 */
using UnityEngine;

public class CCSelected : MonoBehaviour {

	private float ww, hh;

	private GameObject asuka;
	private GameObject misaki;
	private GameObject masiro;
	private GameObject rika;
	private GameObject reiko;

	// Use this for initialization
	void Start () {
		ww = OideGlobal.scW / 640f;
		hh = OideGlobal.scH / 1136f;

		asuka  = GameObject.Find("sdAsuka");
		misaki = GameObject.Find("sdMisaki");
		masiro = GameObject.Find("sdMashiro");
		rika   = GameObject.Find("sdRika");
		reiko  = GameObject.Find("sdReiko");

		var rightTopPos = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
		// Uses 0.8 of the same camera-based scale that the arrow sprites use.
		this.gameObject.transform.localScale = new Vector3(rightTopPos.x*200/640f, rightTopPos.x*200/640f, 1)*0.8f;

		// 選択中キャラid
		OideGlobal.charaIdTmp = OideGlobal.chara_id;

	}

	// Update is called once per frame
	void Update () {

		if(OideGlobal.isShowCCSet){
			// 左へ出現中
			if(this.transform.position.y < -10){
				Show();
			}
		}else{
			// 非表示にする
			if(this.transform.position.y > -10){
				Hide();
			}
		}
		
	}

	void Hide () {
		this.gameObject.transform.position = new Vector3(0 , -100, 0f);
	}

	public void Show () {
		// Ids 1 to 5 map to the five portrait objects. Any other id leaves the marker where it is,
		// so a parked marker stays at y = -100 and Update calls Show again every frame.
		if(OideGlobal.charaIdTmp == 1){
			this.gameObject.transform.position = asuka.transform.position - new Vector3(0.4f, 0.2f, 0);
		}else if(OideGlobal.charaIdTmp == 2){
			this.gameObject.transform.position = misaki.transform.position - new Vector3(0.4f, 0.2f, 0);
		}else if(OideGlobal.charaIdTmp == 3){
			this.gameObject.transform.position = masiro.transform.position - new Vector3(0.4f, 0.2f, 0);
		}else if(OideGlobal.charaIdTmp == 4){
			this.gameObject.transform.position = rika.transform.position - new Vector3(0.4f, 0.2f, 0);
		}else if(OideGlobal.charaIdTmp == 5){
			this.gameObject.transform.position = reiko.transform.position - new Vector3(0.4f, 0.2f, 0);
		}

	}

}
