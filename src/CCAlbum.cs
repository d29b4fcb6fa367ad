/*
 * Shows the album text of a character on this Text component, using 0-based index chara_id - 1,
 * with chara_id of 0 or below falling back to index 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class CCAlbum : MonoBehaviour {

	private Text text;

	// Use this for initialization
	void Start () {

		text = gameObject.GetComponent<Text>();
		text.text = OideGlobal.album1;

		if(OideGlobal.chara_id > 0) {
			ChangeText(OideGlobal.chara_id - 1);
		}else{
			ChangeText(0);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only indexes 0 to 4 change the text; any other value leaves the current text in place.
	/// </summary>
	public void ChangeText(int i){
		if (i == 0) {
			text.text = OideGlobal.album1;
		} else if (i == 1) {
			text.text = OideGlobal.album2;
		} else if (i == 2) {
			text.text = OideGlobal.album3;
		} else if (i == 3) {
			text.text = OideGlobal.album4;
		} else if (i == 4) {
			text.text = OideGlobal.album5;
		} 
	}
}
