/*
 * Shows a version up prompt and opens the app's store page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VersionUpInductionDialog : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OpenDialog()
    {
        // Starts FadeSceneChanger's fade in only while its isFade flag is set, then moves the
        // dialog to the camera's height before activating it.
        if (FadeSceneChanger.Instance.isFade)
        {
            FadeSceneChanger.Instance.FadeInStart();
        }
        transform.position = new Vector3(0,Camera.main.transform.position.y,0);
        gameObject.SetActive(true);
    }

    public void OpenVersionUpPage()
    {
        Application.OpenURL(URLData.GetAppURL());
    }
}
