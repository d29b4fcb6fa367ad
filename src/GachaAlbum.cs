using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds an Image assigned in the inspector; no behaviour yet.
/// </summary>
public class GachaAlbum : MonoBehaviour {

	public Image partsImage;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
