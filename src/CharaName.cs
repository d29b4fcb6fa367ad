using UnityEngine;
using UnityEngine.UI;

public class CharaName : MonoBehaviour {

	private Image img;
	public Sprite[] charaImg = new Sprite[6];

	// Use this for initialization
	void Start () {

		// canvas/body
		img = this.gameObject.GetComponent<Image>();

		// 0:勇助　1:あすか　2:ミサキ　3:ましろ　4:りか　5:れいこ
		if(OideGlobal.chara_id > 0){
			// With chara_id 0, the sprite set in the inspector stays.
			img.sprite = charaImg[OideGlobal.chara_id - 1];
		}
	}

	// プロフィールやキャラシーンなどで切り替える
	public void ChangeSprite () {
		// Callers must have chara_id of at least 1.
		img.sprite = charaImg[OideGlobal.chara_id - 1];
	}

}
