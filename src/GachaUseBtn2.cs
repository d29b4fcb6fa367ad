/*
 * Button that opens the gacha dialog for a ten-draw request. When input is free and no dialog or
 * movie is up, it shows the pressed sprite for half a second and locks input for 0.5 s. It then
 * picks dialog 1 if protain is below 20, otherwise dialog 0, whose OK sends count 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaUseBtn2 : MonoBehaviour {

	private Image img;
	public Sprite[] sp = new Sprite[2];
	private float wait = -1f;

	public void OnClick(){
		if(OideGlobal.canPress && !GachaDialogCon.isShowGachaDialog && !GachaDialogCon.isPlayMovie){
			img = gameObject.GetComponent<Image>();
			img.sprite = sp[1];
			wait = 0.5f;
			OideGlobal.canPress = false;
			OideGlobal.canPressWait = 0.5f;
			AudioManager.Instance.PlaySE(EnumData.SE.kettei);
			GachaDialogCon.isShowGachaDialog = true;
			// With protain 19, dialog 1 opens, and its OK leads to the Shop instead.
			if(GlobalParams.Instance.protain < 20){
				GachaDialogCon.dialogNo = 1;
			}else{
				GachaDialogCon.dialogNo = 0;
			}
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
