/*
 * Button that leads to the "Gacha" scene. It shows only in OideGlobal.mode 0 and is parked at y =
 * -100 in any other mode. Each time it appears or disappears, it picks its image from
 * GlobalParams.Instance.protain: below 2 gives the normal sprite, 2 or more the ex sprite. When
 * input is open and no dialog shows, a tap plays a sound, locks input for 0.3 seconds and starts a
 * fade into that scene.
 */
using UnityEngine;

public class CommonBtnGacha : MonoBehaviour {
    // how to use this
    // start：外部から代入するので、プレハブをdragdropする
    // 切り替え：GlobalParams.Instance.protainによって画像切り替える　（protain < 2：ノーマル）（protain >= 2：プロテイン）

    public SpriteRenderer mySR;
    public Sprite commonBtnGacha;       // CommonButton03
    public Sprite commonBtnGacha_ex;    // CommonButton03ex

	private float ww, hh;

	private bool isTap;

	private Vector3 v3 = new Vector3(0f,0f,0f);

    void Awake()
    {

        // Awake fills mySR when it was not assigned in the inspector, so SpriteSetUp in Start can
        // use the object's own renderer.
        if (mySR == null) {
            mySR = this.gameObject.GetComponent<SpriteRenderer>();
        }
    }

	// Use this for initialization
	void Start () {

		ww = OideGlobal.scW / 640f;
		hh = OideGlobal.scH / 1136f;

		// 位置設定
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0 * ww, OideGlobal.yPos - 575f * ww, 1));

		var rightTopPos = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
		this.gameObject.transform.localScale = new Vector3(rightTopPos.x * 200 / 640f, rightTopPos.x * 200 / 640f, 1);

        this.SpriteSetUp();
    }

	// Update is called once per frame
	void Update () {

		if(OideGlobal.mode == 0){
			// ビュアの時は左端まで戻る
			if(this.gameObject.transform.position.y < -10){
                SpriteSetUp();
                // Returns to the same spot as Start: the left edge, 575 * ww pixels below yPos.
                // For example, that is 1150 pixels when scW is 1280.
                this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0 * ww, OideGlobal.yPos - 575f * ww, 1));

            }
		}else{
			// ビュア以外
			if(this.gameObject.transform.position.y > -10){
                SpriteSetUp();
                this.gameObject.transform.position = new Vector3(0 , -100, 0f);
			}
		}

	}

    private void SpriteSetUp()
    {
        // Example: protain 1 gives the normal sprite, and protain 2 gives the ex one.
        if (GlobalParams.Instance.protain < 2) {
            this.mySR.sprite = commonBtnGacha;
        } else {
            this.mySR.sprite = commonBtnGacha_ex;
        }
    }

	// 画面押下
	private void OnMouseUpAsButton () {
        if (OideGlobal.canPress && !OideGlobal.isShowDialog) {
            
            AudioManager.Instance.PlaySE(EnumData.SE.kettei);
			OideGlobal.canPress = false;
			OideGlobal.canPressWait = 0.3f;

			// tap状態にする
			isTap = true;

            FadeSceneChanger.Instance.LoadScene("Gacha", true);
		}
	}
}
