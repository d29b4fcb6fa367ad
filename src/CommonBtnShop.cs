/*
 * Shop button at the top-right corner. Unlike the other buttons, a tap only sets isTap and locks
 * input. Update then loads the "Shop" scene directly, with no fade, on the first frame after
 * canPress turns true again.
 */
using UnityEngine;

public class CommonBtnShop : MonoBehaviour {

	private float ww;
	private bool isTap;

	// Use this for initialization
	void Start () {

		ww = OideGlobal.scW / 640f;

		// 位置設定
		this.gameObject.transform.position = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(OideGlobal.scW - 50f * ww, OideGlobal.yPos - 45f * ww, 1));

		var rightTopPos = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
		this.gameObject.transform.localScale = new Vector3(rightTopPos.x * 200 / 640f, rightTopPos.x * 200 / 640f, 1);


	}

	// Update is called once per frame
	void Update () {

		if(OideGlobal.canPress && isTap){
			UnityEngine.SceneManagement.SceneManager.LoadScene("Shop");
			// Input locks again for 0.5 seconds as the load begins.
			OideGlobal.canPress = false;
			OideGlobal.canPressWait = 0.5f;
		}

	}

	// 画面押下
	private void OnMouseUpAsButton () {
		if(OideGlobal.canPress && !OideGlobal.isShowDialog){
            AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.movePurchaseScene, 0);
            AudioManager.Instance.PlaySE(EnumData.SE.kettei);
			OideGlobal.canPress = false;
			OideGlobal.canPressWait = 0.5f;

			// タップ状態にする
			isTap = true;
		}
	}
}
