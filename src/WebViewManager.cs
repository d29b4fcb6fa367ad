/*
 * Keeps one persistent web view that opens a URL inside a dialog frame. LoadURL blocks presses
 * through OideGlobal.canPress, shows the canvas, fits the web view's margins to the dialog's inner
 * area and loads the page. Close hides it again and restores presses.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WebViewManager : SingletonBase<WebViewManager>
{
    public WebViewObject webViewObject;

    public Image dialogMainBGImage;
    public RectTransform dialogMainBGRectTransform;
    public GameObject webViewCanvasObj;
    // Use this for initialization
    void Awake()
    {
        // Any copy other than the singleton instance destroys itself before Init, so only one web
        // view is initialized and kept across scenes.
        if (this != Instance)
        {
            Destroy(this.gameObject);
            return;
        }
        webViewObject.Init();
        webViewCanvasObj.SetActive(false);
        DontDestroyOnLoad(this.gameObject);
    }
    void Start()
    {

    }

    public void LoadURL(string url)
    {
        OideGlobal.canPress = false;
        transform.position = new Vector3(transform.position.x, Camera.main.transform.position.y, transform.position.z);
        webViewCanvasObj.SetActive(true);

        // Sprite.border is left, bottom, right, top, so x plus z is the horizontal border and w
        // plus y the vertical one. The inner half-size is scaled and offset from this object's
        // position: width 600 with borders 20 and 20 at scale 0.01 gives ±2.8 world units.
        float maxObjSizeX = (transform.position.x + (1.0f * (dialogMainBGRectTransform.sizeDelta.x - (dialogMainBGImage.sprite.border.x + dialogMainBGImage.sprite.border.z)) / 2 * (dialogMainBGRectTransform.localScale.x)));
        float minObjSizeX = (transform.position.x + (-1.0f * (dialogMainBGRectTransform.sizeDelta.x - (dialogMainBGImage.sprite.border.x + dialogMainBGImage.sprite.border.z)) / 2 * (dialogMainBGRectTransform.localScale.x)));
        float maxObjSizeY = (transform.position.y + (1.0f * (dialogMainBGRectTransform.sizeDelta.y - (dialogMainBGImage.sprite.border.w + dialogMainBGImage.sprite.border.y)) / 2 * (dialogMainBGRectTransform.localScale.y)));
        float minObjSizeY = (transform.position.y + (-1.0f * (dialogMainBGRectTransform.sizeDelta.y - (dialogMainBGImage.sprite.border.w + dialogMainBGImage.sprite.border.y)) / 2 * (dialogMainBGRectTransform.localScale.y)));

        Vector2 minObjPivotTranceSize = Camera.main.WorldToScreenPoint(new Vector2(minObjSizeX, minObjSizeY));
        Vector2 maxObjPivotTranceSize = Camera.main.WorldToScreenPoint(new Vector2(maxObjSizeX, maxObjSizeY));

        // Gaps in screen pixels from the dialog to each screen edge.
        float marginRight = Screen.width - maxObjPivotTranceSize.x;
        float marginLeft = 0f + minObjPivotTranceSize.x;
        float marginTop = Screen.height - maxObjPivotTranceSize.y;
        float marginBottom = 0f + minObjPivotTranceSize.y;

        // The casts drop fractional pixels; each margin is measured inward from its screen edge.
        webViewObject.SetMargins((int)marginLeft, (int)marginTop, (int)marginRight, (int)marginBottom);
        webViewObject.LoadURL(url);
        webViewObject.SetVisibility(true);
    }

    public void Close()
    {
        webViewObject.SetVisibility(false);
        webViewCanvasObj.SetActive(false);
        OideGlobal.canPress = true;
    }

}
