/*
 * Runs the startup flow. Start loads a stored device ID, then either marks a first play that must
 * accept the terms or connects straight away. Connect sends the ID to the user check endpoint with
 * OnComplete as the callback. OnComplete stores voice and album data, the user identifiers and the
 * key, saves a new ID for first users, and loads Title.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Init : MonoBehaviour
{

    private string udid;
    private bool isFirstUser;
    public GameObject webViewG;
    private GameObject wv;
    private WebViewObject webView;
    private string msg = "";
    public bool isTermsAgree;

    IEnumerator Start()
    {

        yield return null;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        GlobalData.os = "android";

        udid = SaveAndLoad.Load(SaveAndLoad.UDID_FILE_NAME);

        // No saved ID means first play: the terms are flagged for showing, and Connect waits for
        // CloseFinishTerms.
        if (string.IsNullOrEmpty(udid))
        {
            msg = "利用規約\n" + msg;
            Debug.Log("利用規約");
            OideGlobal.isFirstPlay = true;
            OideGlobal.isShowKiyaku = true;
        }
        else
        {
            OideGlobal.isFirstPlay = false;
            Debug.Log("接続");
            msg = "接続\n" + msg;
            Connect();
        }
    }
    void CloseFinishTerms()
    {
        // Connects only if the terms were agreed; otherwise startup goes no further.
        if (isTermsAgree)
        {
            Connect();
        }
    }

    void CloseStartTerms()
    {
    }

    public void Connect()
    {
        SendParam sendParam = new SendParam();
        sendParam.os = GlobalData.os;
        // With no stored ID the server receives the literal text "null", and a stored "null" also
        // counts as a first user.
        if (string.IsNullOrEmpty(udid))
        {
            isFirstUser = true;
            sendParam.udid = "null";
        }
        else
        {
            isFirstUser = udid == "null";
            sendParam.udid = udid;
        }

        msg = sendParam.udid + "\n" + msg;
        APIConnectManager.Instance.Send(APINameData.USER_CHECK, sendParam, this.gameObject, "OnComplete");
    }
    public void ReConnect()
    {
        Connect();
    }
    void OnComplete(string json)
    {
        if (!string.IsNullOrEmpty(json))
        {
            GetInitParam param = JsonUtility.FromJson<GetInitParam>(json);
            int error = param.error;
            // Voice and album data are copied before the error check, so they are kept even when
            // the error code stops the flow.
            APIConnectManager.Instance.chara_voice_1 = param.voice.chara1;
            APIConnectManager.Instance.chara_voice_2 = param.voice.chara2;
            APIConnectManager.Instance.chara_voice_3 = param.voice.chara3;
            APIConnectManager.Instance.chara_voice_4 = param.voice.chara4;
            APIConnectManager.Instance.chara_voice_5 = param.voice.chara5;
            APIConnectManager.Instance.albumfiles = param.album;
            if (error == 2)
            {
                isFirstUser = true;
            }
            // Error 0 continues as a known user and error 2 as a new one. Any other code loads no
            // scene, so startup stays stopped until ReConnect or Connect is called again.
            if (error == 0 || error == 2)
            {
                GlobalData.user_id = param.user_id;
                msg = GlobalData.user_id + "\n" + msg;
                GlobalData.user_cd = param.user_cd;
                GlobalData.app_key = param.app_key.ToString();

                if (isFirstUser)
                {
                    msg = "初回起動\n" + msg;
                    // The ID from the server is saved only for first users, so the next launch
                    // takes the known user path.
                    SaveAndLoad.Save(SaveAndLoad.UDID_FILE_NAME, param.udid.ToString());
                    SceneManager.LoadScene("Title");
                }
                else
                {
                    msg = "タイトル画面へ\n" + msg;
                    SceneManager.LoadScene("Title");

                }
            }
        }
    }
}
