using UnityEngine;

/// <summary>
/// Created in the splash scene; answers whether the ads were removed, as the store's billing
/// answers it.
/// </summary>
public class MainosManager : MonoBehaviour
{
	public static MainosManager Instance;
	public string removeAdsProduct = "remove_ads";

	void Awake ()
	{
		Instance = this;
	}

	public bool isAlreadyPurchased ()
	{
		return Purchaser.HasReceipt (removeAdsProduct);
	}
}
