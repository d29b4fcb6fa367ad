// Stand-in for Unity IAP's store controller (UnityEngine.Purchasing): sells the builder's products; nobody pays, so every purchase fails.
namespace UnityEngine.Purchasing
{
	internal class PurchasingManager : IStoreController, IExtensionProvider
	{
		internal IStoreListener listener;
		public ProductCollection products { get; private set; }

		internal PurchasingManager (IStoreListener listener, ConfigurationBuilder builder)
		{
			this.listener = listener;
			products = new ProductCollection();
			foreach (ProductDefinition definition in builder.products) products.all.Add(new Product(definition));
		}

		public void InitiatePurchase (Product product)
		{
			Debug.Log("[IAP] InitiatePurchase " + product.definition.id + ": not paid");
			listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}
	}
}
