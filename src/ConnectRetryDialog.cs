/*
 * Shows a retry prompt after a failed API call and hides it again. Retrying only deactivates the
 * dialog, while giving up also sends the player to the Home scene through FadeSceneChanger.
 */
using UnityEngine;
using UnityEngine.UI;

//***************************************************************************
// APIコールリトライダイアログスクリプト
//***************************************************************************
public class ConnectRetryDialog : MonoBehaviour
{
	// Use this for initialization
	private void Start () 
	{}

	// Update is called once per frame
	private void Update () 
	{}

	public void OpenDialog()
	{
		// A fade that is running is turned into a fade-in, so the full-screen overlay drawn by
		// FadeSceneChanger clears and the dialog can be seen.
		if (FadeSceneChanger.Instance.isFade == true)
			FadeSceneChanger.Instance.FadeInStart();

		gameObject.transform.position = new Vector3(0,Camera.main.transform.position.y,0);
		gameObject.SetActive(true);
	}

	//**********************************************
	// ダイアログを閉じる
	//**********************************************
	private void CloseDialog()
	{
		gameObject.SetActive(false);
	}

	//**********************************************
	// リトライ
	//**********************************************
	public void ConnectRetry()
	{
		CloseDialog();
	}

	//**********************************************
	// リトライやめる
	//**********************************************
	public void ConnectGiveUp()
	{
		CloseDialog();
		// Closing comes first; the scene load then fades out before switching.
		FadeSceneChanger.Instance.LoadScene("Home");
	}
}
