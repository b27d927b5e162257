using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;


using System;

// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class IAP : MonoBehaviour, IStoreListener
{
    public GameObject noInternetPrefab;
    public static Action CloseMessage = null;


    public static Action RestoreTransactions;

    public static IStoreController m_Controller;                          // The Unity Purchasing system.
    public static IAppleExtensions m_AppleExtensions;                     // The Apple store-specific Purchasing subsystem.

    private static bool m_PurchaseInProgress;                             // Whether a purchase is in progress.


    private UnityEngine.UI.Selectable m_InteractableSelectable;           // Utility to indicate whether the script is interactable or not.

    public static bool isInitialized;

    private bool isInternet; // Проверка состояния Интернета

    private bool isShowMessage;

    /// <summary>
    /// Ignores calls while a purchase is pending. The flag is cleared only in ProcessPurchase or
    /// OnPurchaseFailed. id indexes products.all, and the only product added in Awake is used as
    /// index 0.
    /// </summary>
    public static void buyButton(int id)
    {
        if( m_PurchaseInProgress ){
            return;
        }
        // Buy the product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        m_Controller.InitiatePurchase( m_Controller.products.all[id] );
        m_PurchaseInProgress = true;		
    }

    /// <summary>
    /// Called by Unity Purchasing after Initialize in Awake succeeds. The static controller and
    /// Apple extensions are set only from here on, and isInitialized marks that.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_Controller = controller;
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>(); // Store specific subsystem, for accessing device-specific store features.
        m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred); // Register purchase deferral with Apple. Optional.


        isInitialized = true;
        
        AMEvents.Ad.EnableCross(false);
    }

    /// <summary>
    /// Re-applied every physics step, so the cross ad stays disabled whatever else enables it.
    /// </summary>
    void FixedUpdate()
    {
        AMEvents.Ad.EnableCross(false);
    }


    /// <summary>
    /// Called when <c>UnityPurchasing</c> has decided to initiate a transaction with the platform purchase service,
    /// due to a call to <c>UnityPurchasing.Purchase</c>.</summary>
    /// <remarks>
    /// Applications are unlikely to override this method.</remarks>
    /// <param name="e">Purchase event details.</param>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log("Purchase OK: " + e.purchasedProduct.definition.id);
        Debug.Log("Receipt: " + e.purchasedProduct.receipt);

        m_PurchaseInProgress = false;
        // "No Ads" is 1 once ads were removed, so DisableAd runs only the first time. Returning
        // Complete tells Unity Purchasing not to deliver this purchase again.
        if (PlayerPrefs.GetInt("No Ads") == 0) DisableAd();

        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        Debug.Log("Purchase failed: " + item.definition.id);
        Debug.Log(r);
        AMEvents.Ad.Interstitial.ShowInterstitial();
        // Clearing the flag lets buyButton accept a new attempt.
        m_PurchaseInProgress = false;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Billing failed to initialize!");
        switch (error)
        {
        case InitializationFailureReason.AppNotKnown:
            Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
            break;
        case InitializationFailureReason.PurchasingUnavailable:
            // Ask the user if billing is disabled in device settings.
            Debug.Log("Billing disabled!");
            break;
        case InitializationFailureReason.NoProductsAvailable:
            // Developer configuration error; check product metadata.
            Debug.Log("No products available for purchase!");
            break;
        }
    }

    /// <summary>
    /// Each subscription is paired with one in OnDisable, so the static events never call a
    /// disabled instance.
    /// </summary>
    void OnEnable()
    {
        AMEvents.Ad.CrossClicked += CrossPurchase;
        InternetChecker.intReach += internetStatus;
        CloseMessage += closeMessage;
        RestoreTransactions += restoreTransactions;
    }

    void OnDisable()
    {
        AMEvents.Ad.CrossClicked -= CrossPurchase;
        InternetChecker.intReach -= internetStatus;
        CloseMessage -= closeMessage;
        RestoreTransactions -= restoreTransactions;
    }

    /// <summary>
    /// Buys product 0 only when the last ping succeeded; otherwise shows the offline panel.
    /// </summary>
    void CrossPurchase()
    {
        if (isInternet)
        {
            IAP.buyButton(0); 
        }
        else
        {
            showMessage();
        }
    }
    

    /// <summary>
    /// Persists the no-ads state so ProcessPurchase skips this on later deliveries. It also hides
    /// the restore button if one registered.
    /// </summary>
    public void DisableAd()
    {
        AMEvents.Ad.Banner.DisableAd();
        PlayerPrefs.SetInt("No Ads", 1);
        if (RestoreTransactionsBut.DisableButton != null)
            RestoreTransactionsBut.DisableButton();
    }

    /// <summary>
    /// Survives scene loads so the store listener registered here stays alive. The product id "No
    /// Ads" maps to an App Store specific id. FakeStoreUIMode affects only the fake store.
    /// </summary>
    public void Awake()
    {
        DontDestroyOnLoad(gameObject);
        var module = StandardPurchasingModule.Instance();
        module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;
        var builder = ConfigurationBuilder.Instance(module);
        builder.AddProduct("No Ads", ProductType.NonConsumable, new IDs
        {
            { "com.selritia.Globe3D.noads", AppleAppStore.Name }
        });
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Needs m_AppleExtensions, which is set only in OnInitialized. Restored purchases come back
    /// through ProcessPurchase.
    /// </summary>
    void restoreTransactions()
    {
        if (isInternet)
        {
            m_AppleExtensions.RestoreTransactions(OnTransactionsRestored);
        }
        else
        {
            showMessage();
        }
    }

    /// <summary>
    /// isShowMessage keeps the panel from being activated again until CloseMessage clears it.
    /// </summary>
    void showMessage()
    {
        if (!isShowMessage)
        {
            GameObject.Find("UI Root_2").GetComponent<DontDestroy>().InternetPanel.gameObject.SetActive(true);
            isShowMessage = true;
        }
    }

    /// <summary>
    /// isInternet starts false, so purchases and restores show the offline panel until
    /// InternetChecker reports a finished ping.
    /// </summary>
    void internetStatus(bool isInternet0) {this.isInternet = isInternet0;}

    void closeMessage() 
    {
        this.isShowMessage = false;
    }

    /// <summary>
    /// Logs whatever success is.
    /// </summary>
    public static void OnTransactionsRestored(bool success)
    {
        Debug.Log("Transactions restored.");
    }

    void OnDeferred(Product item)
    {
        Debug.Log("Purchase deferred: " + item.definition.id);
    }
}
