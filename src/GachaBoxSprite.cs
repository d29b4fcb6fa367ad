/*
 * At start this Image shows sp[0] when GachaDialogCon.dialogNo is 0, otherwise sp[1].
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaBoxSprite : MonoBehaviour {

	private Image img;
	public Sprite[] sp = new Sprite[2];

	void Start () {
		img = gameObject.GetComponent<Image>();
		if(GachaDialogCon.dialogNo == 0){
			img.sprite = sp[0];
		}else{
			img.sprite = sp[1];
		}
	}
}
