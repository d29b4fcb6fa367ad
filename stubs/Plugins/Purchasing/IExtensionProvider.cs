// Stand-in for Unity IAP's IExtensionProvider (UnityEngine.Purchasing): store-specific extensions (none here).
namespace UnityEngine.Purchasing
{
	public interface IExtensionProvider
	{
	}
}
