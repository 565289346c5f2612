// Stand-in for the store's billing service: every purchase answers unpaid. Only a test's own call
// may set it paid.
namespace UnityEngine.Purchasing
{
	public static class Billing
	{
		static bool paid;

		internal static void SetPaid(bool value) { paid = value; }

		public static bool Purchase(string productId)
		{
			Debug.Log("Purchase " + productId + ": " + (paid ? "paid" : "unpaid"));
			return paid;
		}
	}
}
