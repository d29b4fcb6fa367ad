/*
 * Cancel button of the gacha dialog, ignored while any API or asset-bundle request is pending. On
 * a showing dialog with no movie, it shows the pressed sprite for half a second, locks input for
 * 0.5 s and hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaCancel : MonoBehaviour {

	private Image img;
	public Sprite[] sp = new Sprite[2];
	private float wait = -1f;

	public void OnClick(){
		if(GlobalParams.Instance.isAPIConnect || GlobalParams.Instance.isAssetBundleConnect){
			return;
		}
		if(OideGlobal.canPress && GachaDialogCon.isShowGachaDialog && !GachaDialogCon.isPlayMovie){
			img = gameObject.GetComponent<Image>();
			img.sprite = sp[1];
			wait = 0.5f;
			OideGlobal.canPress = false;
			OideGlobal.canPressWait = 0.5f;
				AudioManager.Instance.PlaySE(EnumData.SE.kettei);
			GachaDialogCon.isShowGachaDialog = false;
		}else{
			if(GachaDialogCon.isPlayMovie == true){
				GameObject.Destroy(transform.parent.gameObject);
			}
			GachaDialogCon.isPlayMovie = false;
			GachaDialogCon.isShowGachaDialog = false;
		}
	}
	
	void Update () {
		if(wait > 0f){
			wait -= Time.deltaTime;
			if(wait < 0f){
				img.sprite = sp[0];
			}
		}
	}
}
