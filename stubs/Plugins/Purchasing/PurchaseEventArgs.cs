// Stand-in for Unity IAP's PurchaseEventArgs (UnityEngine.Purchasing): the product just paid for.
namespace UnityEngine.Purchasing
{
	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		internal PurchaseEventArgs (Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}
}
