// Stand-in for Unity IAP's GooglePlay (UnityEngine.Purchasing): the store's name; this stand-in plays that store.
namespace UnityEngine.Purchasing
{
	public class GooglePlay
	{
		public const string Name = "GooglePlay";
	}
}
