// Stand-in for Unity IAP's InitializationFailureReason (UnityEngine.Purchasing): this stand-in never fails to initialize.
namespace UnityEngine.Purchasing
{
	public enum InitializationFailureReason
	{
	}
}
