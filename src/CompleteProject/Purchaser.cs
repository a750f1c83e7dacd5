using System;
using UnityEngine;
using UnityEngine.Purchasing;

namespace CompleteProject
{
    public class Purchaser : MonoBehaviour, IStoreListener
    {
        /// <summary>
        /// Static, so the controller outlives this component and survives scene loads; Start
        /// initializes only once per app run.
        /// </summary>
        private static IStoreController m_StoreController;
        private static IExtensionProvider m_StoreExtensionProvider;
        /// <summary>
        /// Every access searches the scene, so a Player must exist whenever a purchase call or
        /// store callback runs.
        /// </summary>
        private Player localPlayer { get { return FindObjectOfType<Player>(); } }

        /// <summary>
        /// The general product ids below are what AddProduct registers and what BuyProductID and
        /// ProcessPurchase compare against.
        /// </summary>
        private static string kProductIDConsumable = "100Gems+GALNELIO";

        private static string GemShopID1 = "100Gems+GALNELIO";
        private static string GemShopID2 = "300x2Gems";
        private static string GemShopID3 = "600x2Gems";
        private static string GemShopID4 = "1200x2Gems";
        private static string GemShopID5 = "100Gems";
        private static string GemShopID6 = "300Gems";
        private static string GemShopID7 = "600Gems";
        private static string GemShopID8 = "1200Gems";
        private static string GemShopID9 = "3500Gems";
        private static string GemShopID10 = "6000Gems";
        private static string GemShopID11 = "12000Gems";

        private static string kProductIDNonConsumable = "nonconsumable";
        private static string kProductIDSubscription = "subscription";

        // Apple App Store-specific product identifier for the consumable, non-consumable, and subscription products.
        private static string kProductNameAppleConsumable = "com.unity3d.test.services.purchasing.consumable";
        private static string kProductNameAppleNonConsumable = "com.unity3d.test.services.purchasing.nonconsumable";
        private static string kProductNameAppleSubscription = "com.unity3d.test.services.purchasing.subscription";

        // Google Play Store-specific product identifier for the consumable, non-consumable, and subscription products.
        private static string kProductNameGooglePlayConsumable = "com.taprpg.test.services.purchasing.gems100";

        /// <summary>
        /// Google Play ids, paired by number with GemShopID1–11 in InitializePurchasing.
        /// </summary>
        private static string GemShopID1Consumable = "com.taprpg.purchasing.set";
        private static string GemShopID2Consumable = "com.taprpg.purchasing.gems300x2";
        private static string GemShopID3Consumable = "com.taprpg.purchasing.gems600x2";
        private static string GemShopID4Consumable = "com.taprpg.purchasing.gems1200x2";
        private static string GemShopID5Consumable = "com.taprpg.purchasing.gems100";
        private static string GemShopID6Consumable = "com.taprpg.purchasing.gems300";
        private static string GemShopID7Consumable = "com.taprpg.purchasing.gems600";
        private static string GemShopID8Consumable = "com.taprpg.purchasing.gems1200";
        private static string GemShopID9Consumable = "com.taprpg.purchasing.gems3500";
        private static string GemShopID10Consumable = "com.taprpg.purchasing.gems6000";
        private static string GemShopID11Consumable = "com.taprpg.purchasing.gems12000";

        /// <summary>
        /// Apple App Store ids, paired by number with GemShopID1–11 in InitializePurchasing.
        /// </summary>
        private static string IOSID1Consumable = "com.galnelio.fantasyTale.gems100kdkset";
        private static string IOSID2Consumable = "com.galnelio.fantasyTale.gems300x2";
        private static string IOSID3Consumable = "com.galnelio.fantasyTale.gems600x2";
        private static string IOSID4Consumable = "com.galnelio.fantasyTale.gems1200x2";
        private static string IOSID5Consumable = "com.galnelio.fantasyTale.gems100";
        private static string IOSID6Consumable = "com.galnelio.fantasyTale.gems300";
        private static string IOSID7Consumable = "com.galnelio.fantasyTale.gems600";
        private static string IOSID8Consumable = "com.galnelio.fantasyTale.gems1200";
        private static string IOSID9Consumable = "com.galnelio.fantasyTale.gems3500";
        private static string IOSID10Consumable = "com.galnelio.fantasyTale.gems6000";
        private static string IOSID11Consumable = "com.galnelio.fantasyTale.gems12000";

        private static string kProductNameGooglePlayNonConsumable = "android.test.purchased";
        private static string kProductNameGooglePlaySubscription = "com.unity3d.test.services.purchasing.subscription";

        void Start()
        {
            // Skips initialization when an earlier instance already received the store controller.
            if (m_StoreController == null)
            {
                InitializePurchasing();
            }
        }

        /// <summary>
        /// Registers all eleven gem products under their general ids, each mapped to one Apple and
        /// one Google id; the result arrives in OnInitialized or OnInitializeFailed.
        /// </summary>
        public void InitializePurchasing()
        {
            // A second call after success would register the products again, so it returns early.
            if (IsInitialized())
            {
                return;
            }

            //set default platform to i.e, Apple Store/Google Play Store
            var module = StandardPurchasingModule.Instance();

            // Create a builder, first passing in a suite of Unity provided stores.
            var builder = ConfigurationBuilder.Instance(module);

            //Add products that will be purchasable and indicate its type.
            builder.AddProduct(GemShopID1, ProductType.Consumable, new IDs() {
                { IOSID1Consumable, AppleAppStore.Name },
                { GemShopID1Consumable, GooglePlay.Name },
            });
            builder.AddProduct(GemShopID2, ProductType.Consumable, new IDs() {
                { IOSID2Consumable, AppleAppStore.Name },
                { GemShopID2Consumable, GooglePlay.Name },
            });
            builder.AddProduct(GemShopID3, ProductType.Consumable, new IDs() {
                { IOSID3Consumable, AppleAppStore.Name },
                { GemShopID3Consumable, GooglePlay.Name },
            });
            builder.AddProduct(GemShopID4, ProductType.Consumable, new IDs() {
                { IOSID4Consumable, AppleAppStore.Name },
                { GemShopID4Consumable, GooglePlay.Name },
            });

            builder.AddProduct(GemShopID5, ProductType.Consumable, new IDs() {
                { IOSID5Consumable, AppleAppStore.Name },
                { GemShopID5Consumable, GooglePlay.Name },
            });
            builder.AddProduct(GemShopID6, ProductType.Consumable, new IDs() {
                { IOSID6Consumable, AppleAppStore.Name },
                { GemShopID6Consumable, GooglePlay.Name },
            });
            builder.AddProduct(GemShopID7, ProductType.Consumable, new IDs() {
                { IOSID7Consumable, AppleAppStore.Name },
                { GemShopID7Consumable, GooglePlay.Name },
            });
            builder.AddProduct(GemShopID8, ProductType.Consumable, new IDs() {
                { IOSID8Consumable, AppleAppStore.Name },
                { GemShopID8Consumable, GooglePlay.Name },
            });
            builder.AddProduct(GemShopID9, ProductType.Consumable, new IDs() {
                { IOSID9Consumable, AppleAppStore.Name },
                { GemShopID9Consumable, GooglePlay.Name },
            });
            builder.AddProduct(GemShopID10, ProductType.Consumable, new IDs() {
                { IOSID10Consumable, AppleAppStore.Name },
                { GemShopID10Consumable, GooglePlay.Name },
            });
            builder.AddProduct(GemShopID11, ProductType.Consumable, new IDs() {
                { IOSID11Consumable, AppleAppStore.Name },
                { GemShopID11Consumable, GooglePlay.Name },
            });


            // Initialization is asynchronous; purchases attempted before OnInitialized runs are
            // only logged as not initialized.
            UnityPurchasing.Initialize(this, builder);
        }


        /// <summary>
        /// Both references are set together in OnInitialized, so checking both only guards against
        /// partial state.
        /// </summary>
        private bool IsInitialized()
        {
            // Only say we are initialized if both the Purchasing references are set.
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }


        /// <summary>
        /// Maps shop slot 1–11 to GemShopID1–11; any other id does nothing.
        /// </summary>
        public void BuyConsumable(int id)
        {
            // Buy the consumable product using its general identifier. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
            if (id == 1)
            {
                // Slots 1–4 are one-time offers: once ProcessPurchase sets the matching
                // productNBought flag, these calls are ignored.
                if (!localPlayer._newPlayer.product1Bought)
                {
                    BuyProductID(GemShopID1);
                }
            }
            else if (id == 2)
            {
                if (!localPlayer._newPlayer.product2Bought)
                {
                    BuyProductID(GemShopID2);
                }
            }
            else if (id == 3)
            {
                if (!localPlayer._newPlayer.product3Bought)
                {
                    BuyProductID(GemShopID3);
                }
            }
            else if (id == 4)
            {
                if (!localPlayer._newPlayer.product4Bought)
                {
                    BuyProductID(GemShopID4);
                }
            }
            else if (id == 5)
            {
                // Slots 5–11 have no bought flag and can be purchased any number of times.
                BuyProductID(GemShopID5);
            }
            else if (id == 6)
            {
                BuyProductID(GemShopID6);
            }
            else if (id == 7)
            {
                BuyProductID(GemShopID7);
            }
            else if (id == 8)
            {
                BuyProductID(GemShopID8);
            }
            else if (id == 9)
            {
                BuyProductID(GemShopID9);
            }
            else if (id == 10)
            {
                BuyProductID(GemShopID10);
            }
            else if (id == 11)
            {
                BuyProductID(GemShopID11);
            }
        }


        public void BuyNonConsumable()
        {
            // Buy the non-consumable product using its general identifier. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(kProductIDNonConsumable);
        }


        public void BuySubscription()
        {
            // Buy the subscription product using its the general identifier. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
            // Notice how we use the general product identifier in spite of this ID being mapped to custom store-specific identifiers above.
            BuyProductID(kProductIDSubscription);
        }


        /// <summary>
        /// Only general ids registered in InitializePurchasing resolve to a product; any other id
        /// falls through to the failure log.
        /// </summary>
        void BuyProductID(string productId)
        {
            // If Purchasing has been initialized ...
            try
            {
                // Callers get no return value or exception, so every failure here is visible only
                // in the log.
                if (IsInitialized())
                {
                    // ... look up the Product reference with the general product identifier and the Purchasing system's products collection.
                    Product product = m_StoreController.products.WithID(productId);

                    // If the look up found a product for this device's store and that product is ready to be sold ... 
                    if (product != null && product.availableToPurchase)
                    {
                        Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id)); // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                        m_StoreController.InitiatePurchase(product);
                    }
                    // Otherwise ...
                    else
                    {
                        // ... report the product look-up failure situation  
                        Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                    }
                }
                // Otherwise ...
                else
                {
                    // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or retrying initiazation.
                    Debug.Log("BuyProductID FAIL. Not initialized.");
                }
            }
            // Complete the unexpected exception handling ...
            catch (Exception e)
            {
                // ... by reporting any unexpected exception for later diagnosis.
                Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
            }
        }


        // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
        // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
        public void RestorePurchases()
        {
            // If Purchasing has not yet been set up ...
            if (!IsInitialized())
            {
                // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
                Debug.Log("RestorePurchases FAIL. Not initialized.");
                // Restoring needs the Apple extension from OnInitialized, so it cannot start
                // earlier.
                return;
            }

            // If we are running on an Apple device ... 
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                // ... begin restoring purchases
                Debug.Log("RestorePurchases started ...");

                // Fetch the Apple store-specific subsystem.
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
                // Begin the asynchronous process of restoring purchases. Expect a confirmation response in the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
                apple.RestoreTransactions((result) => {
                    // The first phase of restoration. If no more responses are received on ProcessPurchase then no purchases are available to be restored.
                    Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");

                });
            }
            // Otherwise ...
            else
            {
                // ... We are not running on an Apple device. No work is necessary to restore purchases.
                Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            }
        }



        //
        // --- IStoreListener
        //
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            // Purchasing has succeeded initializing. Collect our Purchasing references.
            Debug.Log("OnInitialized: PASS");

            // Overall Purchasing system, configured with products for this application.
            m_StoreController = controller;
            // Store specific subsystem, for accessing device-specific store features.
            m_StoreExtensionProvider = extensions;
        }


        /// <summary>
        /// After a failure the references stay null, so every later buy or restore only logs "not
        /// initialized".
        /// </summary>
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        }


        /// <summary>
        /// Matches the general product id exactly (ordinal, case-sensitive) and grants gems to the
        /// current Player.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            // A consumable product has been purchased by this user.
            if (String.Equals(args.purchasedProduct.definition.id, GemShopID1, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

                // Slot 1 grants 100 gems and also unlocks merc 24.
                localPlayer._newPlayer.playerGems += 100;
                localPlayer.UnlockMerc(24);

                // Set only after the grant, so BuyConsumable blocks buying this offer again.
                localPlayer._newPlayer.product1Bought = true;
            }
            else if (String.Equals(args.purchasedProduct.definition.id, GemShopID2, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

                // Doubled pack: the "300x2" product grants 300 × 2 = 600 gems.
                localPlayer._newPlayer.playerGems += 600;
                localPlayer._newPlayer.product2Bought = true;
            }
            else if (String.Equals(args.purchasedProduct.definition.id, GemShopID3, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

                // Doubled pack: 600 × 2 = 1200 gems.
                localPlayer._newPlayer.playerGems += 1200;
                localPlayer._newPlayer.product3Bought = true;
            }
            else if (String.Equals(args.purchasedProduct.definition.id, GemShopID4, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

                // Doubled pack: 1200 × 2 = 2400 gems.
                localPlayer._newPlayer.playerGems += 2400;
                localPlayer._newPlayer.product4Bought = true;
            }
            else if (String.Equals(args.purchasedProduct.definition.id, GemShopID5, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                // Slots 5–11 grant exactly the amount in their id, with no flag set.
                localPlayer._newPlayer.playerGems += 100;
            }
            else if (String.Equals(args.purchasedProduct.definition.id, GemShopID6, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                localPlayer._newPlayer.playerGems += 300;
            }
            else if (String.Equals(args.purchasedProduct.definition.id, GemShopID7, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                localPlayer._newPlayer.playerGems += 600;
            }
            else if (String.Equals(args.purchasedProduct.definition.id, GemShopID8, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                localPlayer._newPlayer.playerGems += 1200;
            }
            else if (String.Equals(args.purchasedProduct.definition.id, GemShopID9, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                localPlayer._newPlayer.playerGems += 3500;
            }
            else if (String.Equals(args.purchasedProduct.definition.id, GemShopID10, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                localPlayer._newPlayer.playerGems += 6000;
            }
            else if (String.Equals(args.purchasedProduct.definition.id, GemShopID11, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                localPlayer._newPlayer.playerGems += 12000;
            }

            // Or ... an unknown product has been purchased by this user. Fill in additional products here....
            else
            {
                // An unrecognized id grants nothing but still falls through to Complete below.
                Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
            }

            // Return a flag indicating whether this product has completely been received, or if the application needs 
            // to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, and when that save is delayed.
            return PurchaseProcessingResult.Complete;
        }


        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
            // this reason with the user to guide their troubleshooting actions.

            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        }
    }
}
