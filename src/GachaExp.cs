using UnityEngine;
using UnityEngine.UI;



public class GachaExp : MonoBehaviour {

	private Image img;
	private Text text;

	public Sprite[] sp = new Sprite[5];

	public void Init(int exp)
	{
		img = transform.FindChild("expChara").GetComponent<Image>();
		// chara_id is 1-based and indexes sp, so it must be 1 to 5 for the five sprites.
		img.sprite = sp[OideGlobal.chara_id - 1];

		text = transform.FindChild("expText").GetComponent<Text>();
		text.text = "+" + exp + " EXP";
	}

}
