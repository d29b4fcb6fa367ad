/*
 * Sets up Unity IAP with six consumable products, starts purchases for the shop buttons and
 * reports each outcome through OideGlobal flags. Awake initializes the store once, and
 * OnInitialized keeps the controller and extensions in static fields that BuyProductID checks
 * before calling InitiatePurchase. The store answers asynchronously. ProcessPurchase maps the
 * product to a jewel count, saves a JSON record of the receipt and sets isPurchaseConfirm, while
 * OnPurchaseFailed clears it. Both callbacks clear isPurchase, which the button coroutines poll.
 * Status lines are prepended to msg, so the newest comes first.
 */
using System;

using UnityEngine;
using UnityEngine.Purchasing;


public class IAPController : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so a controller set through one instance is seen by every later instance and keeps
    /// IsInitialized true for them.
    /// </summary>
    private static IStoreController m_StoreController;          // テンプレートプロバイダーへの参照
    private static IExtensionProvider m_StoreExtensionProvider; // プラットフォーム固有のプロバイダへの参照

    // デバック用メッセージ
    private string msg = "IAP TEST version 1.5  .....status window";


    // Google Developer Consoleの
    // Services & APIのライセンス検証キー
    // （ "Licensing & In-app Bollling"セクション）で取得した値。
    // 自分でGoolgeキーを取得して指定してください
    private static string publicKey =
        "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
    
    /// <summary>
    /// Generic product IDs used by AddProduct, WithID and ProcessPurchase; a purchase is credited
    /// only when the same string matches in all three.
    /// </summary>
    private static string pID01 = "protein_1";
	private static string pID02 = "protein_5";
	private static string pID03 = "protein_20";
	private static string pID04 = "protein_50";
	private static string pID05 = "protein_85";
	private static string pID06 = "protein_175";

    void Awake()
    {
        // Skips initialization when the static references already exist, for example when an
        // earlier instance has already completed it.
        if (!IsInitialized())
        {
            InitializePurchasing();
        }
    }

    // Use this for initialization
    void Start()
    {

    }


    public void BuyItem1()
    {
        Debug.Log("アイテム１を購入");
        // Passes the generic ID; the store-specific ID is resolved from the IDs table given to
        // AddProduct.
        BuyProductID(pID01);
    }
    public void BuyItem2()
    {
        Debug.Log("アイテム２を購入");
        BuyProductID(pID02);

    }
    public void BuyItem3()
    {
        Debug.Log("アイテム３を購入");
        BuyProductID(pID03);

    }
    public void BuyItem4()
    {
        Debug.Log("アイテム４を購入");
        BuyProductID(pID04);
    }
    public void BuyItem5()
    {
        Debug.Log("アイテム５を購入");
        BuyProductID(pID05);
    }
    public void BuyItem6()
    {
        Debug.Log("アイテム６を購入");
        BuyProductID(pID06);
    }





    public void InitializePurchasing()
    {
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Google Play License Key
        builder.Configure<IGooglePlayConfiguration>().SetPublicKey(publicKey);


		// Each product pairs the generic ID with a per-store ID. On Google Play the two are equal,
		// while on the Apple App Store pID01 maps to "protein_10". The definition.id seen later is
		// the generic one, and storeSpecificId depends on the store.
		builder.AddProduct(pID01, ProductType.Consumable, new IDs() { { "protein_1", GooglePlay.Name }, { "protein_10", AppleAppStore.Name } });
		builder.AddProduct(pID02, ProductType.Consumable, new IDs() { { "protein_5", GooglePlay.Name }, { "protein_20", AppleAppStore.Name } });
		builder.AddProduct(pID03, ProductType.Consumable, new IDs() { { "protein_20", GooglePlay.Name }, { "protein_30", AppleAppStore.Name } });
		builder.AddProduct(pID04, ProductType.Consumable, new IDs() { { "protein_50", GooglePlay.Name }, { "protein_40", AppleAppStore.Name } });
		builder.AddProduct(pID05, ProductType.Consumable, new IDs() { { "protein_85", GooglePlay.Name }, { "protein_50", AppleAppStore.Name } });
		builder.AddProduct(pID06, ProductType.Consumable, new IDs() { { "protein_175", GooglePlay.Name }, { "protein_60", AppleAppStore.Name } });


        // Asynchronous, with this object as listener; the result arrives later in OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    private bool IsInitialized()
    {
        // OnInitialized sets both references together, so a null in either means initialization
        // has not finished or has failed.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    // 購入
    private void BuyProductID(string productId)
    {
        try
        {
            if (IsInitialized())
            {
                // Looks up by generic ID; null means no product with that ID was registered.
                Product product = m_StoreController.products.WithID(productId);
                Debug.Log(product);
                if (product != null && product.availableToPurchase)
                {
                    msg = "非同期で購入です。ID：" + product.definition.id + "\n" + msg;
                    // Starts the store flow only; the outcome comes back through ProcessPurchase
                    // or OnPurchaseFailed, not from this call.
                    m_StoreController.InitiatePurchase(product);

                }
                else
                {
                    msg = "購入に失敗。：商品が見つからない、または、利用できない。\n" + msg;
                }
            }
            // ストアサービスに接続されていないか、製品が設定されていない
            else
            {
                msg = "購入に失敗。：初期化されていません。\n" + msg;
            }
        }
        catch (Exception e)
        {
            // Exceptions end here, reported only as a status line in msg.
            msg = "購入に失敗。：例外エラー\n" + msg;
        }
    }

    // IStoreListener
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        msg = "OnInitialized: PASS\n" + msg;
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    // IStoreListener
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Only records the reason in msg. The static references stay null, so later BuyProductID
        // calls report that the store is not initialized.
        msg = "購入に失敗。：初期化に失敗！！　\n" + error + "\n" + msg;
    }


    // IStoreListener
// 購入処理が終了したときのコールバック
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Jewel count granted for the product; it stays 0 for any ID not in the chain below.
        int tmp = 0;

        // Ordinal comparison against the generic IDs; protein_20 gives tmp 20, and protein_175
        // gives 175.
        if (String.Equals(args.purchasedProduct.definition.id, pID01, StringComparison.Ordinal))
        {
            tmp = 1;

        }
        else if (String.Equals(args.purchasedProduct.definition.id, pID02, StringComparison.Ordinal))
        {
            tmp = 5;

        }
        else if (String.Equals(args.purchasedProduct.definition.id, pID03, StringComparison.Ordinal))
        {
            tmp = 20;

        }
        else if (String.Equals(args.purchasedProduct.definition.id, pID04, StringComparison.Ordinal))
        {
            tmp = 50;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, pID05, StringComparison.Ordinal))
        {
            tmp = 85;
        }
        else if (String.Equals(args.purchasedProduct.definition.id, pID06, StringComparison.Ordinal))
        {
            tmp = 175;
        }
        else
        {
        }

        // An unrecognized product skips saving and leaves both OideGlobal flags as they were.
        if (tmp > 0)
        {
            SendParam sp = new SendParam();
            sp.jewel = tmp.ToString();
            sp.product_id = args.purchasedProduct.definition.id;
            sp.store_id = args.purchasedProduct.definition.storeSpecificId;
            sp.receipt = args.purchasedProduct.receipt;
            sp.transactionID = args.purchasedProduct.transactionID;

            // Serializes the record with JsonUtility: jewel count as a string, both product IDs,
            // receipt and transaction ID. The result goes to SaveAndLoad.Save under the key
            // "purchase".
            string json = JsonUtility.ToJson(sp);
            SaveAndLoad.Save("purchase", json);

            // isPurchaseConfirm tells the button coroutine to call the HOME API, and clearing
            // isPurchase ends its polling.
            OideGlobal.isPurchaseConfirm = true;
            OideGlobal.isPurchase = false;
        }
        // Complete is returned for every product, so the store closes the transaction whether or
        // not tmp was set.
        return PurchaseProcessingResult.Complete;

    }

    // IStoreListener
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Clearing both flags makes the button coroutine restore its sprite and leave without
        // calling the API.
        OideGlobal.isPurchaseConfirm = false;
        OideGlobal.isPurchase = false;
        msg = "購入失敗、、、、。ID：" + product.definition.storeSpecificId + " 理由：" + failureReason + "\n" + msg;

    }

}
