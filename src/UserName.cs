using UnityEngine;
using UnityEngine.UI;

public class UserName : MonoBehaviour {
	
	private Text userNameText;
	
	private RectTransform rt;
	
	void Start () {
		
		userNameText = gameObject.GetComponent<Text>();
		userNameText.text = OideGlobal.user_name;

}
	
	void Update () {
		
		// Comparing first means the Text is only reassigned when the global name actually changes.
		if(userNameText.text != OideGlobal.user_name)
		{
		userNameText.text = OideGlobal.user_name;
		}

	}


}
