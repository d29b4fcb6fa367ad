/*
 * Fills a voice reward slot. Init shows the character sprite sp[charaNo], looking up the named
 * children when the references are unset, and labels the slot with "ボイス" followed by the voice
 * number.
 */
using UnityEngine;
using UnityEngine.UI;

public class GachaVoice : MonoBehaviour {

	public Image charaImage;
	public Sprite[] sp = new Sprite[4];
	public Text voiceNoText;
	
	void Start () {

	}

	
	public void Init(int charaNo, int voiceNo){
		if(charaImage == null){
			charaImage = transform.FindChild("voiceChara").GetComponent<Image>();
		}
		charaImage.sprite = sp[charaNo];

		if(voiceNoText == null){
			voiceNoText = transform.FindChild("voiceText").GetComponent<Text>();
		}
		voiceNoText.text = "ボイス" + voiceNo;
	}
}
