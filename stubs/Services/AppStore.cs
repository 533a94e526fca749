// Stand-in for the app store (in-app purchases): every purchase and restore answers not paid; only a test's own SetPaid call marks a product paid.
using System.Collections.Generic;

public static class AppStore
{
	private static List<string> paidProducts = new List<string>();

	/// <summary>
	/// The products the game asked to buy, in order.
	/// </summary>
	public static readonly List<string> Asked = new List<string>();

	/// <summary>
	/// True only for a product a test has set paid.
	/// </summary>
	public static bool Purchase(string productId) {
		Asked.Add(productId);
		return paidProducts.Contains(productId);
	}

	/// <summary>
	/// The products a test has set paid; none otherwise.
	/// </summary>
	public static List<string> RestorePurchases() {
		return new List<string>(paidProducts);
	}

	/// <summary>
	/// For tests only: nothing in the game or the host calls this.
	/// </summary>
	public static void SetPaid(string productId, bool paid) {
		paidProducts.Remove(productId);
		if (paid) {
			paidProducts.Add(productId);
		}
	}
}
