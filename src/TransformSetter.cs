using UnityEngine;

/// <summary>
/// Pins this object to one of nine screen anchor points plus a pixel offset given at a reference
/// resolution, and scales it to match that resolution. TransformSetting does both once in Start,
/// and again every frame when isUseUpdate is set, using the main camera.
/// </summary>
public class TransformSetter : MonoBehaviour
{
    public enum PivotPos
    {
        LeftUp,
        CenterUp,
        RightUp,
        Left,
        Center,
        Right,
        LeftDown,
        CenterDown,
        RightDown,
    }

    public PivotPos pivotPos;
    public float pixelPerUnit = 100f;
    //深度
    public float depth = 1f;
    //初期位置からのオフセット（ピクセル）
    public Vector2 pixelPos;
    //基準解像度（ピクセル）
    public Vector2 targetSize = new Vector2(640, 1136);
    private Vector3 basePos;
    private Vector3 pixelPosition;
    public Vector3 scale = Vector3.one;
    public bool isUseUpdate;
    // Use this for initialization
    void Start()
    {
        TransformSetting();
    }

    // Update is called once per frame
    void Update()
    {
        if (isUseUpdate)
        {
            TransformSetting();
        }
    }
    private void TransformSetting()
    {
        //解像度の非依存を解消する。
        pixelPosition = (Vector3)pixelPos * Screen.width / targetSize.x;
        if (pivotPos == PivotPos.LeftUp)
        {
            basePos = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, Screen.height, depth) + pixelPosition);
        }
        else if (pivotPos == PivotPos.CenterUp)
        {
            // Screen.width / 2 is integer division, so an odd width such as 1081 gives 540.
            basePos = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((Screen.width / 2), Screen.height, depth) + pixelPosition);
        }
        else if (pivotPos == PivotPos.RightUp)
        {
            basePos = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, depth) + pixelPosition);
        }
        else if (pivotPos == PivotPos.Left)
        {
            basePos = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, (Screen.height / 2), depth) + pixelPosition);
        }
        else if (pivotPos == PivotPos.Center)
        {
            basePos = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((Screen.width / 2), (Screen.height / 2), depth) + pixelPosition);
        }
        else if (pivotPos == PivotPos.Right)
        {
            basePos = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width, (Screen.height / 2), depth) + pixelPosition);
        }
        else if (pivotPos == PivotPos.LeftDown)
        {
            basePos = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, 0, depth) + pixelPosition);
        }
        else if (pivotPos == PivotPos.CenterDown)
        {
            basePos = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((Screen.width / 2), 0, depth) + pixelPosition);
        }
        else if (pivotPos == PivotPos.RightDown)
        {
            basePos = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Screen.width, 0, depth) + pixelPosition);
        }
        else
        {
            // Catches any pivot value outside the nine named ones and uses the screen center.
            basePos = Camera.main.GetComponent<Camera>().ScreenToWorldPoint(new Vector3((Screen.width / 2), (Screen.height / 2), depth) + pixelPosition);
        }
        transform.position = basePos;

        //ピクセル単位のScaleを返す
        Vector2 p1 = Camera.main.ViewportToWorldPoint(new Vector2(1, 1));
        // Scales so that one sprite pixel at pixelPerUnit covers one reference pixel: a world
        // half-width of 3.2 at 100 pixels per unit against a 640 reference gives 3.2 * 100 * 2 /
        // 640 = 1, which is then multiplied by scale; z is fixed at 1.
        transform.localScale = new Vector3(p1.x * pixelPerUnit * 2f / targetSize.x * scale.x, p1.x * pixelPerUnit * 2f / targetSize.x * scale.y, 1);
    }
}
