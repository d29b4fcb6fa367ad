// Stand-in for Unity IAP's IStoreConfiguration (UnityEngine.Purchasing): a store's settings.
namespace UnityEngine.Purchasing
{
	public interface IStoreConfiguration
	{
	}
}
