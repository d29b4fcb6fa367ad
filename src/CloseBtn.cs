/*
 * Swaps between a released sprite sp[0] and a pressed sprite sp[1] only while the shared
 * OideGlobal.canPress flag is set. A completed tap with no fade running clears that flag, plays a
 * sound, and after one second restores the flag and loads the Result scene.
 */
using UnityEngine;
using System.Collections;

public class CloseBtn : MonoBehaviour {
	
	SpriteRenderer sr;
	public Sprite[] sp = new Sprite[2];

	void Start () {
		sr = gameObject.GetComponent<SpriteRenderer>();
		sr.sprite = sp[0];
		OideGlobal.canPress = true;
	}

	void OnMouseDown(){
		if(OideGlobal.canPress){
			sr.sprite = sp[1];
		}
	}

	void OnMouseExit(){
		if(OideGlobal.canPress){
			sr.sprite = sp[0];
		}
	}

	void OnMouseUp(){
		if(OideGlobal.canPress){
			sr.sprite = sp[0];
		}
	}

	void OnMouseUpAsButton(){
		if(FadeSceneChanger.Instance.isFade == false && OideGlobal.canPress){
			// Clearing canPress first blocks a second tap and further sprite swaps until onClose
			// sets it back.
			OideGlobal.canPress = false;
			AudioManager.Instance.PlaySE(EnumData.SE.kettei);
			StartCoroutine("onClose");
		}
	}

	IEnumerator onClose(){
		yield return new WaitForSeconds(1f);
		OideGlobal.canPress = true;
		FadeSceneChanger.Instance.LoadScene("Result", true);
	}
}
