/*
 * Shows the share panel at its local origin or parks it at y = -999; the panel starts hidden.
 */
using UnityEngine;

public class SNSBtns : MonoBehaviour {

	void Start () {
		Hide();
	}

	public void Show(){
		gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	public void Hide(){
		gameObject.transform.localPosition = new Vector3(0f, -999f, 0f);
	}
}
