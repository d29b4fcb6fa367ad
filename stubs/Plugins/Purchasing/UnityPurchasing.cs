// Stand-in for Unity IAP's UnityPurchasing (UnityEngine.Purchasing): initializes the store at once; only a test's CompletePurchase makes a purchase paid.
namespace UnityEngine.Purchasing
{
	public abstract class UnityPurchasing
	{
		static PurchasingManager manager;

		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder)
		{
			manager = new PurchasingManager(listener, builder);
			Debug.Log("[IAP] Initialize " + manager.products.all.Count + " products");
			listener.OnInitialized(manager, manager);
		}

		// For tests only: the store reports the product paid, with this receipt and transaction id.
		public static PurchaseProcessingResult CompletePurchase (string productId, string receipt, string transactionId)
		{
			Product product = manager.products.WithID(productId);
			product.receipt = receipt;
			product.transactionID = transactionId;
			Debug.Log("[IAP] paid " + productId + " " + transactionId);
			return manager.listener.ProcessPurchase(new PurchaseEventArgs(product));
		}
	}
}
