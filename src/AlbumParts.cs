/*
 * Holds the parts of one album slot, namely its text, picture, mask and three star objects, which
 * AlbumList sets per entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlbumParts : MonoBehaviour {
	
	public Text partsText;
	public GameObject partsMaskObj;
	public Image partsImage;

	public GameObject star_1;
	public GameObject star_2;
	public GameObject star_3;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// A value of 1, 2 or 3 lights that many stars in order. Any other value, including the default
	/// 0, a negative number or one above 3, hides all three.
	/// </summary>
	public void StarSetting(int starNum = 0){
		
		if(starNum == 1) {
			star_1.SetActive(true);
			star_2.SetActive(false);
			star_3.SetActive(false);
		}else if(starNum == 2){
			star_1.SetActive(true);
			star_2.SetActive(true);
			star_3.SetActive(false);
		}else if(starNum == 3){
			star_1.SetActive(true);
			star_2.SetActive(true);
			star_3.SetActive(true);
		}else{
			star_1.SetActive(false);
			star_2.SetActive(false);
			star_3.SetActive(false);
		}
		
	}

}
