using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The name-entry dialog that ResultCloseButton opens while the user has no name. OK sends the typed
/// name to users/setname/; once the server takes it, OideGlobal.user_name holds it and the dialog
/// closes. A refused name leaves the dialog open.
/// </summary>
public class NameInputDialog : MonoBehaviour {

	public InputField nameInputField;

	private string sendName;

	public void OnClickOK()
	{
		AudioManager.Instance.PlaySE(EnumData.SE.kettei, false);

		sendName = nameInputField.text;
		SendParam param = new SendParam();
		param.user_name = sendName;
		APIConnectManager.Instance.Send(APINameData.SET_NAME, param, gameObject, "OnComplete", false);
	}

	void OnComplete(string json)
	{
		// The reply carries only its error, as setchara's does.
		if(JsonUtility.FromJson<GetCharaParam>(json).error == 0)
		{
			OideGlobal.user_name = sendName;
			Destroy(gameObject);
		}
	}
}
