using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AlbumMainImageBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick()
	{
		// Deactivating the whole object hides the button; it cannot re-enable itself.
		this.gameObject.SetActive(false);
	}
}
