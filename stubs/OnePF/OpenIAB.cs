// Stand-in for the OpenIAB billing plug-in (not its code). Nothing is paid here: a purchase fails
// unless a test's own call sets paid.
using System;
using System.Collections.Generic;

namespace OnePF
{
	public enum OptionsVerifyMode { VERIFY_ONLY_KNOWN }

	public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

	public class Options
	{
		public const int INVENTORY_CHECK_TIMEOUT_MS = 10000, DISCOVER_TIMEOUT_MS = 5000;
		public int checkInventoryTimeoutMs, discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Purchase
	{
		public string Sku;
	}

	public class Inventory
	{
		internal readonly Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase> ();

		public bool HasPurchase (string sku) => purchases.ContainsKey (sku);
		public Purchase GetPurchase (string sku) => purchases [sku];
	}

	public static class OpenIABEventManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, consumePurchaseFailedEvent;
		public static Action<Inventory> queryInventorySucceededEvent;
		public static Action<Purchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;
		public static Action<int, string> purchaseFailedEvent;
	}

	public static class OpenIAB
	{
		/// <summary>Only a test sets this; then a purchase is paid.</summary>
		public static bool paid;
		static readonly Inventory held = new Inventory ();

		/// <summary>One store here, whose SKUs are the app's own: nothing to map.</summary>
		public static void mapSku (string sku, string storeName, string storeSku)
		{
		}

		/// <summary>
		/// This init ignores its options and raises billingSupportedEvent at once; the OpenIAB
		/// plug-in first looks for a store and raises billingNotSupportedEvent when none supports
		/// billing.
		/// </summary>
		public static void init (Options options) => OpenIABEventManager.billingSupportedEvent?.Invoke ();

		public static void purchaseProduct (string sku)
		{
			if (!paid) {
				OpenIABEventManager.purchaseFailedEvent?.Invoke (1, "User canceled: " + sku + " was not paid");
				return;
			}
			held.purchases [sku] = new Purchase { Sku = sku };
			OpenIABEventManager.purchaseSucceededEvent?.Invoke (held.purchases [sku]);
		}

		public static void queryInventory (string[] inAppSkus) => OpenIABEventManager.queryInventorySucceededEvent?.Invoke (held);

		public static void consumeProduct (Purchase purchase)
		{
			held.purchases.Remove (purchase.Sku);
			OpenIABEventManager.consumePurchaseSucceededEvent?.Invoke (purchase);
		}
	}
}
