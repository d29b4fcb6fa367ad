/*
 * Text label that shows one of five voice strings from OideGlobal, chosen by a zero-based
 * character index.
 */
using UnityEngine;
using UnityEngine.UI;

public class CCVoice : MonoBehaviour {

	private Text text;

	// Use this for initialization
	void Start () {
		text = this.gameObject.GetComponent<Text>();
		text.text = OideGlobal.voice1;
		// A chara_id of 0 or below falls back to index 0, which is voice1.
		if(OideGlobal.chara_id > 0){
			ChangeText(OideGlobal.chara_id - 1);
		}else {
			ChangeText(0);
		}
	}

	// Update is called once per frame
	void Update () {

	}

	public void ChangeText (int i) {
		// Indices outside 0 to 4 leave the text as it was.
		if(i == 0){
			Debug.Log(OideGlobal.voice1);
			text.text = OideGlobal.voice1;
		}else if(i == 1){
			text.text = OideGlobal.voice2;
		}else if(i == 2){
			text.text = OideGlobal.voice3;
		}else if(i == 3){
			text.text = OideGlobal.voice4;
		}else if(i == 4){
			text.text = OideGlobal.voice5;
		}
	}

}
