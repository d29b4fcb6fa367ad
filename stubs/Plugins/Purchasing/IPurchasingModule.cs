// Stand-in for Unity IAP's IPurchasingModule (UnityEngine.Purchasing): a store module given to the builder.
namespace UnityEngine.Purchasing
{
	public interface IPurchasingModule
	{
	}
}
