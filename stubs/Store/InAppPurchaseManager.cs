// Stand-in for the app store's in-app purchase plug-in. It answers unpaid: no product is owned
// unless a test's own call to Own says so.
using System;
using System.Collections.Generic;

public class InAppPurchaseManager
{
	private static readonly HashSet<string> _owned = new HashSet<string>();

	/// <summary>For tests only: the store now says this product was bought.</summary>
	public static void Own(string productId) { _owned.Add(productId); }

	public static void Forget() { _owned.Clear(); }

	/// <summary>Hands each owned product's id to the callback.</summary>
	public void RestorePurchases(Action<string> onRestored)
	{
		foreach (string id in _owned)
			onRestored(id);
	}
}
