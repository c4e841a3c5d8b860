/*
 * Wraps an Android purchase provider behind IInAppManager and turns the provider's callbacks into
 * C# events. Init makes this object the static current store, running the previous store's destroy
 * callbacks, and creates the provider with validation turned off. RequestInappsInfo stores the map
 * of which products are consumable, then either reuses a successful product-info result less than
 * 60 seconds old or asks the provider. A purchase starts with PurchaseItem, its outcome arrives
 * through OnItemPurchaseResponse, and FinishPurchase then consumes it.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Collections.Generic;

/// <summary>
/// Class used for Android only
/// </summary>
public class InAppStore : InAppPurchase.IInAppManager
{
    /// <summary>
    /// Init turns this into ticks: 60 seconds is 600,000,000 ticks of 100 nanoseconds.
    /// </summary>
    private const long PRODUCTS_INFO_CACHE_SECONDS = 60;
    private const string PRIVATE_KEY_ANDROID = @"YOUR_ANDROID_LICENSE_KEY";
    /// <summary>
    /// Holds the store that called Init most recently; a newer Init destroys the one held here.
    /// </summary>
    private static InAppStore _instance = null;

    private long _productsInfoCacheTicks;
    /// <summary>
    /// UTC ticks of the last request actually sent to the provider; a request answered from the
    /// cache does not update it.
    /// </summary>
    private long _lastProductsInfoRequestTimestamp;
    /// <summary>
    /// Only successful results are stored, so a failed request leaves an older success in place.
    /// </summary>
    private InAppPurchase.ProductRequestResultInfo[] _lastSuccesfulProductInfoResult;
    /// <summary>
    /// Null until RequestInappsInfo runs, and until then IsProductConsumable answers IAPUnknown.
    /// </summary>
    private Dictionary<string, bool> productIdIsConsumableKeyValuePairs;
    private InAppPurchase.Internal.IPurchaseProvider _purchaseProvider;
    /// <summary>
    /// Run once and then cleared when another store's Init replaces this one as the static
    /// instance.
    /// </summary>
    private List<Action> _destroyCallbacks = new List<Action>();

    /// <summary>
    /// Event fired when initialization has finished
    /// </summary>
	public delegate void OnInitializeFinished(bool succes);
    public event OnInitializeFinished InitializationFinished;

    /// <summary>
    /// Event fired when requesting inapp purchase info has finished
    /// </summary>
	public delegate void OnInappsInfoRequestDone(bool success, InAppPurchase.ProductRequestResultInfo[] items);
    public event OnInappsInfoRequestDone RequestInappsItemsInfoDone;

    /// <summary>
    /// Event fired when purchasing an item is done
    /// </summary>
    public delegate void OnInappItemPurchase(string productId, string receipt, string receiptBase64, string token, InAppPurchase.PurchaseResult result);
    public event OnInappItemPurchase OnItemPurchaseResponse;

    /// <summary>
    /// Event fired when restoring purchases is done
    /// </summary>
    public delegate void OnItemAlreadyOwned(string productId, string transactionId, string cookie, string token, InAppPurchase.ValidationResult validationResult);
    public event OnItemAlreadyOwned OnItemRestored;

    /// <summary>
    /// Event fired when restoring purchases is finished
    /// </summary>
    public delegate void OnItemRestore(InAppPurchase.RestoreFinishedResult result);
    public event OnItemRestore ItemRestored;

    /// <summary>
    /// Event fired when an item is refunded by google
    /// </summary>
    public delegate void OnItemRefunded(string productid, string transactionid, string cookie, InAppPurchase.ValidationResult validationResult);
    public event OnItemRefunded ItemRefunded;

    public void Init()
    {
        // Runs the previous store's destroy callbacks so its owners can detach before this store
        // takes over.
        if (_instance != null)
        {
            _instance.Destroy();
        }
        _instance = this;
        _productsInfoCacheTicks = TimeSpan.FromSeconds(PRODUCTS_INFO_CACHE_SECONDS).Ticks;
        _purchaseProvider = new InAppPurchase.Internal.AndroidPurchaseProvider();
        // This store is passed in as the provider's callback target, so the public *Callback
        // methods below are where the provider's results come in.
        _purchaseProvider.Init(this, InAppPurchase.ValidationMode.DontValidate, null, null);
    }

    public string getInAppAPIKey()
    {
        return PRIVATE_KEY_ANDROID;
    }

    public InAppPurchase.IsIAPConsumableValue IsProductConsumable(string productID)
    {
        bool isConsumable;
        // An unknown product and a request made before any map was supplied both give IAPUnknown
        // rather than a guess.
        if (productIdIsConsumableKeyValuePairs == null || !productIdIsConsumableKeyValuePairs.TryGetValue(productID, out isConsumable))
        {
            return InAppPurchase.IsIAPConsumableValue.IAPUnknown;
        }
        return isConsumable ? InAppPurchase.IsIAPConsumableValue.Consumable : InAppPurchase.IsIAPConsumableValue.NotConsumable;
    }

    public void AddDestroyCallback(Action callback)
    {
        _destroyCallbacks.Add(callback);
    }

    private void Destroy()
    {
        // Callbacks run in the order they were added. If one throws, the rest are skipped and the
        // list is not cleared.
        foreach (Action callback in _destroyCallbacks)
        {
            callback();
        }
        _destroyCallbacks.Clear();
    }

    /// <summary>
    /// Request the itemInfo
    /// </summary>
    /// <param name="productIdIsConsumableKeyValuePairs"></param>
    public void RequestInappsInfo(Dictionary<string, bool> productIdIsConsumableKeyValuePairs)
    {
        // The map is stored even when the cache answers, so consumable lookups follow the newest
        // map while the cached product info may cover an older set of ids.
        this.productIdIsConsumableKeyValuePairs = productIdIsConsumableKeyValuePairs;
        // A request at time t followed by another at t+30s is served from the cache and raises the
        // event synchronously; a request at t+61s goes to the provider. The timestamp is set when
        // a request is sent, so a failed request made within the last 60 seconds still lets an
        // older cached success be returned.
        if (_lastSuccesfulProductInfoResult != null && DateTime.UtcNow.Ticks - _lastProductsInfoRequestTimestamp < _productsInfoCacheTicks)
        {
            OnProductInfoRequestCallback(true, _lastSuccesfulProductInfoResult);
            return;
        }
        // The timestamp is taken before the provider is called, so the 60-second window counts
        // from the request, not from the reply.
        _lastProductsInfoRequestTimestamp = DateTime.UtcNow.Ticks;
        // Only the product ids are sent; the consumable flags stay in this store for
        // IsProductConsumable.
        _purchaseProvider.RequestProductInfo(new List<string>(productIdIsConsumableKeyValuePairs.Keys).ToArray());
    }

    /// <summary>
    /// Starts the purchase of an item
    /// </summary>
    /// <param name="productId"></param>
    public void PurchaseItem(string productId)
    {
        // When the provider cannot even start the purchase, listeners still receive a Failed
        // response, with null transaction data.
        if (!_purchaseProvider.StartPurchase(productId))
        {
            PurchaseRequestCallback(productId, null, null, null, null, InAppPurchase.PurchaseResult.Failed, InAppPurchase.ValidationResult.DidNotValidate);
        }
    }

    /// <summary>
    /// Finishes the purchase by consuming the item
    /// </summary>
    /// <param name="productId"></param>
    /// <param name="receipt"></param>
    public void FinishPurchase(string productId, string receipt)
    {
        _purchaseProvider.FinishPurchase(productId, receipt);
    }

    public void InitFinishedCallback(bool success)
    {
        if (InitializationFinished != null)
            InitializationFinished(success);
    }

    public void ProductInfoRequestCallback(bool success, InAppPurchase.ProductRequestResultInfo[] productInfo)
    {
        if (success)
        {
            // A failed result reaches listeners but does not replace the cached success.
            _lastSuccesfulProductInfoResult = productInfo;
        }
        OnProductInfoRequestCallback(success, productInfo);
    }

    private void OnProductInfoRequestCallback(bool success, InAppPurchase.ProductRequestResultInfo[] productInfo)
    {
        if (RequestInappsItemsInfoDone != null)
            RequestInappsItemsInfoDone(success, productInfo);
    }

    public void PurchaseRequestCallback(string productId, string transactionId, string transactionIdBase64, string cookie, string token, InAppPurchase.PurchaseResult result, InAppPurchase.ValidationResult validationResult)
    {
        // The transaction id and its Base64 form arrive as the event's receipt arguments, and the
        // cookie and validation result are not passed on.
        if (OnItemPurchaseResponse != null)
            OnItemPurchaseResponse(productId, transactionId, transactionIdBase64, token, result);
    }

    public void ItemRestoredCallback(string productId, string transactionId, string cookie, string token, InAppPurchase.ValidationResult validationResult)
    {
        if (OnItemRestored != null)
            OnItemRestored(productId, transactionId, cookie, token, validationResult);
    }

    public void RestoreRequestFinishedCallback(InAppPurchase.RestoreFinishedResult result)
    {
        if (ItemRestored != null)
            ItemRestored(result);
    }

    public void ItemRefundedCallback(string productid, string transactionid, string cookie, InAppPurchase.ValidationResult validationResult)
    {
        if (ItemRefunded != null)
            ItemRefunded(productid, transactionid, cookie, validationResult);
    }

    /// <summary>
    /// Calls to these logging methods are removed at compile time unless the named symbol is
    /// defined, and their bodies are empty anyway.
    /// </summary>
    [System.Diagnostics.Conditional("ENABLE_ERROR_LOGS")]
    private static void LogError(string msg, UnityEngine.Object context = null)
    {
    }

    [System.Diagnostics.Conditional("ENABLE_ERROR_LOGS")]
    private static void LogWarning(string msg, UnityEngine.Object context = null)
    {
    }

    [System.Diagnostics.Conditional("ENABLE_DEBUG_LOGS")]
    private static void Log(string msg, UnityEngine.Object context = null)
    {
    }
}
