using UnityEngine;

/// <summary>
/// Whether the full version is owned, kept in PlayerPrefs and restored from the store.
/// </summary>
public class PurchaseHandler : MonoSingletonPersistent<PurchaseHandler>
{
	public const string FULL_VERSION = "fullversion";

	public bool HasFullVersion
	{
		get { return PlayerPrefs.GetInt("HasFullVersion") == 1; }
		set { PlayerPrefs.SetInt("HasFullVersion", value ? 1 : 0); }
	}

	public void RestorePurchase()
	{
		new InAppPurchaseManager().RestorePurchases(delegate(string productId)
		{
			if (productId == FULL_VERSION)
			{
				HasFullVersion = true;
			}
		});
	}
}
