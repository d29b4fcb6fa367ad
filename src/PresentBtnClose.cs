/*
 * Close button for the present panel shown by HomeMain. It shows the pressed sprite only while
 * canPress is true. A tap locks input, plays a sound, waits one second, unlocks input and calls
 * onPresent on the HomeMain attached to mainCamera. That call either shows the next present or,
 * after the last, opens the notice page.
 */
using UnityEngine;
using System.Collections;

public class PresentBtnClose : MonoBehaviour {

    public GameObject mainCamera;

    private SpriteRenderer sr;
    public Sprite[] sp = new Sprite[2];
    
    void Start() {
        sr = this.gameObject.GetComponent<SpriteRenderer>();
        sr.sprite = sp[0];
        OideGlobal.canPress = true;
    }
    
    void OnMouseDown()
    {
		if (OideGlobal.canPress) {
        	sr.sprite = sp[1];
		}
    }


    void OnMouseExit() {
        if (OideGlobal.canPress) {
            sr.sprite = sp[0];
        }
    }

    void OnMouseUp() {
        if (OideGlobal.canPress) {
            sr.sprite = sp[0];
        }
    }

    void OnMouseUpAsButton() {
        if (OideGlobal.canPress) {
            OideGlobal.canPress = false;

        	AudioManager.Instance.PlaySE(EnumData.SE.kettei, false);
            // The coroutine is started by name, so this string must keep matching onClose.
            StartCoroutine("onClose");
        }
    }
	
	IEnumerator onClose() {
        yield return new WaitForSeconds(1);
        OideGlobal.canPress = true;
        sr.sprite = sp[0];
		
		HomeMain homemain = mainCamera.GetComponent<HomeMain>();
		homemain.onPresent();
	}

}
