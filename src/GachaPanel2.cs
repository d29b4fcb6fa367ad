using UnityEngine;

public class GachaPanel2 : MonoBehaviour {

	private RectTransform rt;
	private float ww;

	void Start () {
		ww = OideGlobal.scW / 640f;
		rt = gameObject.GetComponent<RectTransform>();
	}

	void Update () {
		if(OideGlobal.isShowKiyaku){
			if(rt.anchoredPosition.y < -1000f){
				Show();
			}
		}
	}

	void Show(){
		// The offset is in 640-wide layout units: a 1280-wide screen gives -40.
		rt.anchoredPosition = new Vector2(0, -20f * ww);
	}
}
