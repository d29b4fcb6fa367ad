// Stand-in for Unity IAP's IGooglePlayConfiguration (UnityEngine.Purchasing): the Google Play licence key.
namespace UnityEngine.Purchasing
{
	public interface IGooglePlayConfiguration : IStoreConfiguration
	{
		void SetPublicKey (string key);
	}
}
