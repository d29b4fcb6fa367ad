/*
 * Fills one item slot. Init shows sp[itemNo], looking up the named children when the references
 * are unset. It labels voice, album or complete bonus types and clears the text for any other
 * type.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaItem : MonoBehaviour {

	public Image img;
	public Sprite[] sp = new Sprite[4];
	public Text text;
	
	void Start () {

	}

	public void Init(int itemNo, string itemType = ""){
		if(img == null){
			img = transform.FindChild("itemPicture").GetComponent<Image>();
		}
		// itemNo must be 0..3; callers pass item_id - 1.
		img.sprite = sp[itemNo];

		if(text == null){
			text = transform.FindChild("itemText").GetComponent<Text>();
		}

		if(itemType == "item_voice"){
			text.text = "ボイス\n★３ボーナス";
		}else if(itemType == "item_album"){
			text.text = "アルバム\n★３ボーナス";
		}else if(itemType == "item_comp" || itemType == "item_complete"){
			text.text = "コンプリート\nボーナス";
		}else{
			text.text = string.Empty;
		}
	}
}
