/*
 * Settings button near the top-right corner, visible in modes 0 and 1 and parked at y = -100
 * otherwise. A tap plays a voice line and a sound, locks input for 0.5 seconds and fades into the
 * "Option" scene.
 */
using UnityEngine;

public class CommonBtnSetting : MonoBehaviour {

	private float ww;
	private bool isTap;

	// Use this for initialization
	void Start () {

		// Example: scW 1080 gives ww 1.6875, so the button sits 84.4 pixels left of the right edge
		// and 232.9 pixels below yPos.
		ww = OideGlobal.scW / 640f;

		// 位置設定
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW - 50f * ww, OideGlobal.yPos - 138f * ww, 1));

		var rightTopPos = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
		this.gameObject.transform.localScale = new Vector3(rightTopPos.x * 200 / 640f, rightTopPos.x * 200 / 640f, 1);

	}

	// Update is called once per frame
	void Update () {
		// ビュアホームの時
		if(OideGlobal.mode == 0 || OideGlobal.mode == 1){
			if(this.gameObject.transform.position.y < -10){
				this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW - 50f * ww, OideGlobal.yPos - 138f * ww, 1));
            }

        }else{
			// ビュア以外
			if(this.gameObject.transform.position.y > -10){
                this.gameObject.transform.position = new Vector3(0f, -100f, 0f);
			}
		}

	}

	// 画面押下
	private void OnMouseUpAsButton () {
		if(OideGlobal.canPress && !OideGlobal.isShowDialog){
            AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.moveOptionScene, 0);
            AudioManager.Instance.PlaySE(EnumData.SE.kettei);
			OideGlobal.canPress = false;
			OideGlobal.canPressWait = 0.5f;
            FadeSceneChanger.Instance.LoadScene("Option", true);

			// タップ状態にする
			isTap = true;
		}
	}
}
