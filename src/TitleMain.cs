/*
 * A tap on the title sends one home request, stores the reply through APIConnectManager and loads
 * Home.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleMain : MonoBehaviour {

	private bool isTap = false;

	void OnMouseUpAsButton () {
		// Later taps send nothing more.
		if(!isTap){
			isTap = true;
			SendParam param = new SendParam();
			SingletonBase<APIConnectManager>.Instance.Send(APINameData.HOME, param, this.gameObject, "OnComplete", false);
		}
	}

	void OnComplete(string json){
		// With an empty reply, Home still loads.
		if(!string.IsNullOrEmpty(json)){
			SingletonBase<APIConnectManager>.Instance.onHomeAPIComplete(json);
		}
		OideGlobal.mode = 0;
		OideGlobal.canPressWait = 0.5f;
		SceneManager.LoadScene("Home");
	}
}
