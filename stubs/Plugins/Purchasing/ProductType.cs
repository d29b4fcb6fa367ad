// Stand-in for Unity IAP's ProductType (UnityEngine.Purchasing): the kind of product.
namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable
	}
}
