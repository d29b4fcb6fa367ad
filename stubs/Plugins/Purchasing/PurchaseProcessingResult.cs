// Stand-in for Unity IAP's PurchaseProcessingResult (UnityEngine.Purchasing): the game's answer to a paid purchase.
namespace UnityEngine.Purchasing
{
	public enum PurchaseProcessingResult
	{
		Complete
	}
}
