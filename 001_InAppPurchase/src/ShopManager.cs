/*
 * Connects a catalogue downloaded from the Command Center, the in-app store that prices and sells
 * its items, and a backend that validates each purchase receipt. A fetch runs the catalogue
 * download, then the store's price request, then the single fetch callback. A purchase goes from
 * the store to the backend to every purchase-completed callback. Receipts stay in an unvalidated
 * list until the server answers, and new purchases are refused while any remain.
 */
using System;
using System.Collections.Generic;
using Seltalio.HTTP.SimpleJSON;
using UnityEngine;

/// <summary>
/// The shop: the catalogue from the Command Center with the store's prices, purchases through the in-app store,
/// and their receipts validated by the shop backend (the game's server, or offline when BCConfig says so).
/// A purchase ends with FinishedPurchasingResult, which consumes it after a good validation.
/// </summary>
public class ShopManager : MonoBehaviour
{
    public enum InAppPurchaseResult
    {
        SUCCESS,
        FAIL,
        CANCEL
    }

    public delegate void PurchaseCompleted(string productId, string receipt, InAppPurchaseResult purchaseResult, DownloadResult validationDownloadResult);

    /// <summary>The product id of a purchase that was refused because earlier receipts still wait for validation.</summary>
    public const string RECEIPT_VALIDATION_PENDING_PRODUCT_ID = "receipt_validation_pending";

    public static ShopManager Instance { get; private set; }

    InAppStore _store;
    CommandCenterStoreItems _catalogue;
    AbstractChampsShopBackend _backend;
    PurchaseCompleted _purchaseCompleted;
    Action<bool, List<CurrencyItemModel>> _fetched;
    Action<bool> _revalidated;
    /// <summary>
    /// Receipts that were bought but not yet answered by the server; while this list is non-empty,
    /// PurchaseCurrencyItem refuses new purchases.
    /// </summary>
    readonly List<ReceiptData> _unvalidatedReceipts = new List<ReceiptData>();
    /// <summary>
    /// The receipts of the current ValidateAllUnvalidatedReceipts run; when the last one is
    /// answered, that run's callback fires.
    /// </summary>
    readonly List<ReceiptData> _revalidating = new List<ReceiptData>();
    /// <summary>
    /// The last receipt that the server accepted with result 0, waiting for
    /// FinishedPurchasingResult to consume it.
    /// </summary>
    ReceiptData _validatedReceipt;

    void Awake()
    {
        Instance = this;
        _store = new InAppStore();
        _catalogue = new CommandCenterStoreItems();
        _backend = BCConfig.Instance.offlineShopBackend ? (AbstractChampsShopBackend)new DummyChampsShopBackend(_catalogue) : new ChampsShopBackend();
        _catalogue.DownloadInAppProductsComplete += OnCatalogueDownloaded;
        _store.RequestInappsItemsInfoDone += OnStorePricesDone;
        _store.OnItemPurchaseResponse += OnItemPurchaseResponse;
        _backend.ReceiptValidationComplete += OnReceiptValidated;
        // Init comes after the subscriptions, so any event that the store raises from Init already
        // has a handler.
        _store.Init();
    }

    public void AddPurchaseCompletedCallback(PurchaseCompleted callback)
    {
        _purchaseCompleted += callback;
    }

    public void RemovePurchaseCompletedCallback(PurchaseCompleted callback)
    {
        _purchaseCompleted -= callback;
    }

    public List<CurrencyItemModel> GetCurrencyItems()
    {
        return _catalogue.LastDownloadedItems;
    }

    /// <summary>The catalogue with the store's prices; an item the store does not sell has none.</summary>
    public void FetchCurrencyStuff(Action<bool, List<CurrencyItemModel>> callback)
    {
        // Only one fetch callback is kept; a second call before the first finishes replaces it.
        _fetched = callback;
        _catalogue.DownloadInAppItems();
    }

    void OnCatalogueDownloaded(bool success, List<CurrencyItemModel> items)
    {
        if (!success)
        {
            _fetched(false, null);
            return;
        }
        Dictionary<string, bool> productIsConsumable = new Dictionary<string, bool>();
        // A product id that is listed twice keeps the consumable flag of its last item.
        foreach (CurrencyItemModel item in items)
            productIsConsumable[item.StoreItemIdentifier] = item.IsConsumable;
        _store.RequestInappsInfo(productIsConsumable);
    }

    void OnStorePricesDone(bool success, InAppPurchase.ProductRequestResultInfo[] products)
    {
        if (!success)
        {
            _fetched(false, null);
            return;
        }
        // Products that the catalogue does not know are skipped, and catalogue items that the
        // store did not return get no price set here.
        foreach (InAppPurchase.ProductRequestResultInfo product in products)
        {
            CurrencyItemModel item = _catalogue.ItemWithProductId(product.productId);
            if (item != null)
                item.LocalizedPrice = product.localizedPrice;
        }
        _fetched(true, _catalogue.LastDownloadedItems);
    }

    public void PurchaseCurrencyItem(CurrencyItemModel item)
    {
        // No purchase starts while a receipt is still unvalidated; listeners get the pending
        // product id with FAIL instead.
        if (_unvalidatedReceipts.Count > 0)
            FirePurchaseCompleted(RECEIPT_VALIDATION_PENDING_PRODUCT_ID, null, InAppPurchaseResult.FAIL, new DownloadResult(DownloadResult.Failure));
        else
            _store.PurchaseItem(item.StoreItemIdentifier);
    }

    void OnItemPurchaseResponse(string productId, string receipt, string receiptBase64, string token, InAppPurchase.PurchaseResult result)
    {
        CurrencyItemModel item = _catalogue.ItemWithProductId(productId);
        // A completed purchase of a product that is not in the catalogue falls to the else branch
        // and is reported as FAIL.
        if (result == InAppPurchase.PurchaseResult.Completed && item != null)
        {
            ReceiptData receiptData = new ReceiptData(item.StoreItemId, productId, receipt, receiptBase64, token, item.PayoutAmount);
            _unvalidatedReceipts.Add(receiptData);
            _backend.ValidateReceiptAndPay(receiptData);
        }
        else
        {
            InAppPurchaseResult purchaseResult = result == InAppPurchase.PurchaseResult.Canceled ? InAppPurchaseResult.CANCEL : InAppPurchaseResult.FAIL;
            FirePurchaseCompleted(productId, receipt, purchaseResult, new DownloadResult(DownloadResult.Failure));
        }
    }

    /// <summary>A reply from the server (a result, or an error code) settles the receipt; a failure to reach it leaves the receipt unvalidated.</summary>
    void OnReceiptValidated(ReceiptData receipt, string response, DownloadResult result)
    {
        // On success, the reply's JSON "result" field becomes the validation result; other
        // download results pass through unchanged.
        DownloadResult validation = result == DownloadResult.Success ? new DownloadResult(response, Headers.JsonHeaders, JSON.Parse(response)["result"].AsInt, false, receipt) : result;
        // The receipt leaves the unvalidated list once the server has answered with a result or an
        // error code.
        if (validation.result != -1 || validation.errorCode != null)
            _unvalidatedReceipts.Remove(receipt);
        if (validation.result == 0)
            _validatedReceipt = receipt;
        // Listeners always get SUCCESS for the store purchase here; whether the server accepted it
        // is carried in validation.
        FirePurchaseCompleted(receipt.productId, receipt.receipt, InAppPurchaseResult.SUCCESS, validation);
        // Example: with two receipts revalidating, the first answer leaves one in the list; the
        // second empties it and calls back with true only if nothing stayed unvalidated.
        if (_revalidating.Remove(receipt) && _revalidating.Count == 0)
            _revalidated(_unvalidatedReceipts.Count == 0);
    }

    /// <summary>Ends the purchase; after a good validation the store's purchase is consumed.</summary>
    public void FinishedPurchasingResult(bool success)
    {
        // _validatedReceipt is cleared either way, so a receipt is consumed at most once.
        if (success && _validatedReceipt != null)
            _store.FinishPurchase(_validatedReceipt.productId, _validatedReceipt.receipt);
        _validatedReceipt = null;
    }

    public void ValidateAllUnvalidatedReceipts(Action<bool> callback)
    {
        _revalidated = callback;
        _revalidating.AddRange(_unvalidatedReceipts);
        // With nothing to revalidate, the callback fires at once, since no answer will come to
        // fire it.
        if (_revalidating.Count == 0)
            callback(true);
        // A copy is iterated because OnReceiptValidated can remove from _unvalidatedReceipts if
        // the backend answers before the loop ends.
        foreach (ReceiptData receipt in _unvalidatedReceipts.ToArray())
            _backend.ValidateReceiptAndPay(receipt);
    }

    void FirePurchaseCompleted(string productId, string receipt, InAppPurchaseResult result, DownloadResult validation)
    {
        if (_purchaseCompleted != null)
            _purchaseCompleted(productId, receipt, result, validation);
    }
}
