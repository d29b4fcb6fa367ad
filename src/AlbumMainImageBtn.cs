using UnityEngine;
using IxdadorMaster;
using MiniJsonIxdador;
using System.Security.Cryptography;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using CriWare;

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
