// Stand-in for the billing service: it answers unpaid; only a test sets paid.
using System.Collections.Generic;
using UnityEngine;

public interface IGSSInAppPurchases {
	void PurchaseSuccessful (string id);
	void PurchaseFailed (string id);
	void PurchaseCanceled (string id);
}

public class GSSInAppPurchases : MonoBehaviour {
	public class SKU {
		public string ID;
	}

	public SKU [] SKUS;
	public static bool paid;
	public static readonly List<string> paidIds = new ();

	public static void PurchaseItem (string id, IGSSInAppPurchases listener) {
		if (!paid) {
			listener.PurchaseFailed (id);
			return;
		}
		paidIds.Add (id);
		listener.PurchaseSuccessful (id);
	}

	public static void restorePurchases (IGSSInAppPurchases listener) {
		foreach (string id in paidIds) {
			listener.PurchaseSuccessful (id);
		}
	}
}
