// Stand-in for Unity IAP's StandardPurchasingModule (UnityEngine.Purchasing): the store module, holding the Google Play settings.
namespace UnityEngine.Purchasing
{
	public class StandardPurchasingModule : IPurchasingModule, IGooglePlayConfiguration
	{
		public string publicKey;

		public static StandardPurchasingModule Instance ()
		{
			return new StandardPurchasingModule();
		}

		public void SetPublicKey (string key)
		{
			publicKey = key;
		}
	}
}
