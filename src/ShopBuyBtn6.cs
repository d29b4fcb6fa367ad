/*
 * Buy button for the sixth product. It buys through BuyItem6 and polls the OideGlobal purchase
 * flags every half second. After a confirmed purchase it calls the HOME API, and the reply
 * refreshes the screen, unlocks input and plays a voice line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopBuyBtn6 : MonoBehaviour {
	private Image img;
	public Sprite[] sp = new Sprite[2];
    private GameObject iap;
    private IAPController iapc;
    private float wait = -1;
    // Use this for initialization
    void Start () {
        iap = GameObject.Find("IAPController");
        iapc = iap.GetComponent<IAPController>();
    }

    public void OnClick(){
		// Clicks while canPress is false are ignored, which blocks a second purchase while one is
		// pending.
		if (OideGlobal.canPress) {
			
			img = this.gameObject.GetComponent<Image>();
			img.sprite = sp[1];

			OideGlobal.isPurchase = true;

			// 購入確認からの場合
			OideGlobal.canPress = false;
			AudioManager.Instance.PlaySE(EnumData.SE.buy, false);
			iapc.BuyItem6 ();
			StartCoroutine ("onPurchasa");
		}
	}

	IEnumerator onPurchasa()
	{
		while (true)
		{
			if(!OideGlobal.isPurchase){

				if(img.sprite != sp[0]) {
					img.sprite = sp[0];

					yield return new WaitForSeconds(0.5f);
				}else{

					if (OideGlobal.isPurchaseConfirm)
					{
						OideGlobal.isPurchaseConfirm = false;

						SendParam sendParm = new SendParam();

						SingletonBase<APIConnectManager>.Instance.Send(APINameData.HOME, sendParm, gameObject, "OnComplete");

					}
					// Leaves the loop after the sprite reset whether or not the purchase was
					// confirmed.
					break;
				}

			}
			else
			{
				yield return new WaitForSeconds(0.5f);
			}
		}

	}

	void OnComplete(string json)
	{
		if (string.IsNullOrEmpty(json))
		{
			// サーバーからのデータ取りに失敗

		}
		else
		{
			// JSONのパースと、画面更新
			SingletonBase<APIConnectManager>.Instance.onHomeAPIComplete(json);

			// Restored here after the HOME reply has been handled.
			OideGlobal.canPress = true;
			AudioManager.Instance.PlayVoice((int)EnumData.Voice_Main.purchaseComplete, 0);
		}
    }

}
