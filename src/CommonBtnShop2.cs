/*
 * Public click handler: when input is open, it locks input for 0.5 seconds, plays a sound and
 * loads "Shop" at once.
 */
using UnityEngine;

public class CommonBtnShop2 : MonoBehaviour {

	public void OnClick () {
        if (OideGlobal.canPress) {
            OideGlobal.canPress = false;
            OideGlobal.canPressWait = 0.5f;
            AudioManager.Instance.PlaySE(EnumData.SE.kettei);
            UnityEngine.SceneManagement.SceneManager.LoadScene("Shop");
        }
    }
}
