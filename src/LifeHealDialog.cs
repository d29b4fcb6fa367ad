using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Confirmation dialog that spends one heal item (item5) or one unit of currency (jewel) through
/// /api/recover, or sends the player to the shop.
/// </summary>
public class LifeHealDialog : MonoBehaviour
{

    public enum ItemType {
        HealItem,
        Protein
    }

    public ItemType itemType;

    public Text itemNumText;

    private bool isConnect = false;

    // Use this for initialization
    void Start()
    {
        int itemCount = 0;
        // Any type other than HealItem shows the protain count.
        if (itemType == ItemType.HealItem) {
            itemCount = GlobalParams.Instance.staminaup;
        }else {
            itemCount = GlobalParams.Instance.protain;
        }

        if (itemNumText != null) {
            itemNumText.text = "×" + itemCount;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    
    public void OkButtonClick()
    {
        // isConnect blocks a second request while one is pending. CloseButtonClick is ignored
        // during that time as well.
        if (!this.isConnect) {
            this.isConnect = true;

        	AudioManager.Instance.PlaySE(EnumData.SE.kettei, false);

            var param = new SendParam();

            if (itemType == ItemType.HealItem) {
                param.item5 = "1";
            }else {
                param.jewel = "1";
            }

            //回復アイテム購入
            SingletonBase<APIConnectManager>.Instance.Send(APINameData.RECOVER, param, this.gameObject, "OnComplete", false);
        }
    }

    //購入ボタンを押したとき
    public void OkButtonSceneChange() {

        AudioManager.Instance.PlaySE(EnumData.SE.kettei, false);

        OideGlobal.isShowDialog = false;
        OideGlobal.canPress = true;
        FadeSceneChanger.Instance.LoadScene("Shop", false);
    }

    /// <summary>
    /// Runs even when the reply is empty; after a done recover the home data is taken from the
    /// server again, so hearts, protein and items show what it holds. The global dialog and input
    /// flags are released before the dialog destroys itself.
    /// </summary>
    private void OnComplete(string json) {
        if (!string.IsNullOrEmpty(json) && JsonUtility.FromJson<GetCharaParam>(json).error == 0) {
            SingletonBase<APIConnectManager>.Instance.Send(APINameData.HOME, new SendParam(), this.gameObject, "OnHomeComplete", false);
            return;
        }
        this.isConnect = false;

        OideGlobal.isShowDialog = false;
        OideGlobal.canPress = true;
        Destroy(this.gameObject);
    }

    private void OnHomeComplete(string json) {
        SingletonBase<APIConnectManager>.Instance.onHomeAPIComplete(json);
        OnComplete(null);
    }

    public void CloseButtonClick()
    {
        if (!this.isConnect) {
        	AudioManager.Instance.PlaySE(EnumData.SE.back, false);

            OideGlobal.isShowDialog = false;
            OideGlobal.canPress = true;
            Destroy(this.gameObject);
        }
    }
}
