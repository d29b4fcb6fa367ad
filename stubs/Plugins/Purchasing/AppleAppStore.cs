// Stand-in for Unity IAP's AppleAppStore (UnityEngine.Purchasing): the store's name.
namespace UnityEngine.Purchasing
{
	public class AppleAppStore
	{
		public const string Name = "AppleAppStore";
	}
}
