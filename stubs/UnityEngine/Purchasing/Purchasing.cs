// Stand-in for Unity IAP's UnityEngine.Purchasing types (billing not available here): the type names
// the game's purchasing layer mentions, with nothing in them.
namespace UnityEngine.Purchasing
{
	public interface IStoreController
	{
	}

	public interface IExtensionProvider
	{
	}

	public class Product
	{
	}

	public enum PurchaseFailureReason
	{
		Unknown
	}
}
