// Stand-in for Prime31's Google Play billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo,
// Utils). The store is reachable and answers unpaid: nothing is owned unless a test marks a product paid.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
	}

	public class GoogleSkuInfo
	{
		public string productId;
	}

	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void billingSupported() { billingSupportedEvent?.Invoke(); }
		internal static void queryInventorySucceeded(List<GooglePurchase> p, List<GoogleSkuInfo> s) { queryInventorySucceededEvent?.Invoke(p, s); }
		internal static void purchaseSucceeded(GooglePurchase p) { purchaseSucceededEvent?.Invoke(p); }
		internal static void purchaseFailed(string error, int response) { purchaseFailedEvent?.Invoke(error, response); }
	}

	public static class GoogleIAB
	{
		static readonly HashSet<string> owned = new HashSet<string>();

		/// <summary>For tests only: the account owns this product from now on.</summary>
		public static void markPaidForTest(string sku) { owned.Add(sku); }

		/// <summary>
		/// init ignores the key and raises billingSupportedEvent before it returns, whereas the
		/// plug-in answers later, once the store has replied.
		/// </summary>
		public static void init(string publicKey) { GoogleIABManager.billingSupported(); }

		public static void queryInventory(string[] skus)
		{
			List<GooglePurchase> purchases = new List<GooglePurchase>();
			List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
			foreach (string sku in skus)
			{
				infos.Add(new GoogleSkuInfo { productId = sku });
				if (owned.Contains(sku)) purchases.Add(new GooglePurchase { productId = sku });
			}
			GoogleIABManager.queryInventorySucceeded(purchases, infos);
		}

		/// <summary>
		/// Nothing is shown to the user: a product not marked paid fails at once with response 1,
		/// whereas the plug-in opens the store's purchase screen.
		/// </summary>
		public static void purchaseProduct(string sku, string developerPayload)
		{
			if (owned.Contains(sku)) GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = sku });
			else GoogleIABManager.purchaseFailed("User canceled: " + sku + " is not paid", 1);
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			if (obj is System.Collections.IEnumerable list)
				foreach (object o in list) Console.Error.WriteLine(o);
			else Console.Error.WriteLine(obj);
		}
	}
}
