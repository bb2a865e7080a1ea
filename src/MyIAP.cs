/*
 * Acts as the game's single Unity IAP store listener, reached through a lazily created shared
 * instance. In this body most callbacks and helpers do nothing. ProcessPurchase reports every
 * purchase as complete straight away. Failed and deferred purchases are only logged with the
 * product id. The product lookups return null or false.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UniRx;
using UniRx.Triggers;
using NORBENIA.IAP.Validate;
using UnityEngine.Networking;
using System.Security.Cryptography;
using NORBENIA.IAP;

public class MyIAP : IStoreListener
{
	/// <summary>
	/// Backing field for instance; it is set on first read, and nothing here resets it.
	/// </summary>
	private static MyIAP _instance;
	
	private	IStoreController m_Controller;
	public bool isInitialize = false;
	public bool isInitializeComplete = false;

    private PlatformConfiguration platformConfiguration;

    string place = "Unknown";

    Validator validate = new Validator();

    public MyIAP()
    {
    }

    /// <summary>
    /// Creates the shared listener on first access, and every later read returns that same object.
    /// </summary>
    public static MyIAP instance
	{
		get {
            if (_instance == null)
			{
				_instance = new MyIAP();
			}
			return _instance;
		}
	}

    public void Init(PlatformConfiguration platformConfiguration)
	{
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
	}

	/// <summary>
	/// Returning Complete tells Unity IAP the purchase is finished, so it is not handed back later
	/// as pending; no receipt is checked and nothing is granted here.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
	{
		// Logs the product id and the reason's enum name, for example "Purchase failed: coins_100
		// FailureReason: UserCancelled".
		MyDebug.Log("Purchase failed: " + item.definition.id + " FailureReason: " + r.ToString());
	}

    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    public void RestorePurchase()
	{
    }

    public void OnTransactionsRestored(bool success)
	{
    }

    public void RestorePixelMod()
    {
    }

    public void OnDeferred(Product item)
	{
		MyDebug.Log("Purchase deferred: " + item.definition.id);
    }

	public void InitiatePurchase(string str)
	{
		}

	public void Buy(string str)
	{
	}

	private void BuyProduct(Product purchasedProduct)
	{
	}

	
    private void IssuePurchase(string productName, string receipt)
	{
	}

    public void UpdateIssuePurchase()
    {
    }

    private void IssueBuyProductList()
    {
    }

    /// <summary>
    /// Returns null for every id, so callers must cope with a missing result.
    /// </summary>
    public ProductMetadata GetInfo(string str)
    {
        return null;
    }

    public Product GetProduct(string str)
    {
        return null;
    }

    /// <summary>
    /// Returns false for every id.
    /// </summary>
    public bool GetProductIsInit(string str)
    {
        return false;
    }

    public string GetLocalizedPriceString(string str)
    {
        return null;
    }

    public static void SetPlace(string place)
    {
    }

    public static string GetPlace()
    {
        return null;
    }
}
