// Stand-in for Unity IAP's IStoreController (UnityEngine.Purchasing): the products and buying one.
namespace UnityEngine.Purchasing
{
	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}
}
