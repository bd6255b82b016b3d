// Stand-in for the store: prints the request and answers unpaid, so it never calls
// PurchaseSuccessful.
using UnityEngine;

namespace GSSAndroidInApp {
	public interface IinAppPurchaseEvents {
		void PurchaseSuccessful (string Id);
	}

	public static class AndroidInAppPurchases {
		public static void PurchaseItem (string id, IinAppPurchaseEvents listener) {
			Engine.Print("Store: PurchaseItem(" + id + ") not paid");
		}
	}
}
