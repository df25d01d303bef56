// Stand-in for the store's billing (in-app purchases), which is not rebuilt: no store is reached,
// so every product answers unpaid. Only a test's own call may set a purchase.
using System.Collections.Generic;
using UnityEngine;

public class Purchaser : MonoBehaviour
{
	static readonly HashSet<string> receipts = new HashSet<string>();

	public static bool HasReceipt(string productId) { return receipts.Contains(productId); }

	public static void SetReceiptForTest(string productId, bool paid)
	{
		if (paid)
			receipts.Add(productId);
		else
			receipts.Remove(productId);
	}
}
