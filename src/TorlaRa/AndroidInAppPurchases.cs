using UnityEngine;
using System.Collections.Generic;
using OnePF;

namespace TorlaRa
{
		public class AndroidInAppPurchases : MonoBehaviour
		{
			
				public string[] SKUs ;
				public string googlePublicKey;
				static Inventory _inventory = null;
			
				static string mCurrentPurchasedItem;

				static IinAppPurchaseEvents callbackObj;

				void OnEnable()
				{
					
						Debug.Log ("InAppPurchases::Removing Events..");
					
						OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
						OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
						OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
						OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
						OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
						OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
						OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
						OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
					
						// Subscribe for store events
						OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
						OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
						OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
						OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
						OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
						OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
						OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
						OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

						Debug.Log ("InAppPurchases::Adding Events..");
				
				}
				
				void OnDisable()
				{
					
						OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
						OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
						OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
						OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
						OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
						OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
						OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
						OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
					
						Debug.Log ("InAppPurchases::Removing Events..");
						
				}
			
			
				// Use this for initialization
				void Start ()
				{
						for (int i = 0; i < SKUs.Length; i++) {
							OpenIAB.mapSku(SKUs [i], OpenIAB_Android.STORE_GOOGLE, SKUs [i]);
						}
			
						Options options = new Options ();
						options.checkInventoryTimeoutMs = Options.INVENTORY_CHECK_TIMEOUT_MS * 2;
						options.discoveryTimeoutMs = Options.DISCOVER_TIMEOUT_MS * 2;
						options.checkInventory = false;
						options.verifyMode = OptionsVerifyMode.VERIFY_ONLY_KNOWN;
			
						options.storeKeys = new Dictionary<string, string> {
								{ OpenIAB_Android.STORE_GOOGLE, googlePublicKey}
						};
			
						options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
			
						// Initialize OpenIAB
						OpenIAB.init (options);

				}
			
				private static void QueryInventory (string sku)
				{
						#if UNITY_ANDROID
					
					Debug.Log ("InAppPurchases::QueryInventory");
						OpenIAB.queryInventory (new string[] { sku });
						#endif
			
				}
			
				public static void PurchaseItem (string sku, MonoBehaviour context)
				{
						#if UNITY_ANDROID
					
						Debug.Log ("InAppPurchases::PurchaseItem");
						if (context != null) {
							callbackObj = context as IinAppPurchaseEvents;
						}
			
						mCurrentPurchasedItem = sku;
						OpenIAB.purchaseProduct (sku);
			
						#endif
			
				}
			
			
				static private void mConsumeProduct (string sku)
				{
						if (_inventory != null && _inventory.HasPurchase (sku)) {
				
								OpenIAB.consumeProduct (_inventory.GetPurchase (sku));
				
								Debug.Log ("InAppPurchases::consumeProduct");
				
								if (callbackObj != null) {
										callbackObj.PurchaseSuccessful (sku);
										Debug.Log ("InAppPurchases::callbackObj.PurchaseSuccessful");
								}
						}
			
				}
			
				private void billingSupportedEvent ()
				{
						
				}
			
				private void billingNotSupportedEvent (string error)
				{
						Debug.Log ("Billing not Supported. With Error::" + error);
				}
			
				static private void queryInventorySucceededEvent (Inventory inventory)
				{
						if (inventory != null) {
								_inventory = inventory;
								mConsumeProduct (mCurrentPurchasedItem);
			
						}
			
				}
			
				private void queryInventoryFailedEvent (string error)
				{
						Debug.Log ("queryInventoryFailedEvent Failed. With Error::" + error);
				}
			
				static private void purchaseSucceededEvent (Purchase purchase)
				{
						QueryInventory (mCurrentPurchasedItem);
				}
			
				private void purchaseFailedEvent (int errorCode, string errorMessage)
				{
						Debug.Log ("purchaseFailedEvent Failed. With Error::" + errorMessage);
				}
			
				private void consumePurchaseSucceededEvent (Purchase purchase)
				{
				}
			
				private void consumePurchaseFailedEvent (string error)
				{
						Debug.Log ("consumePurchaseFailedEvent Failed. With Error::" + error);
				}
			
				
			
		}
}
