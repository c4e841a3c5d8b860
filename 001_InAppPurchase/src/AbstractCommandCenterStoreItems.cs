/*
 * Defines the contract for a source of purchasable currency items. Subclasses download the items
 * and raise the event when done, and StoreItems returns the most recent list.
 */
using System.Collections.Generic;

public abstract class AbstractCommandCenterStoreItems
{
    public delegate void OnDownloadInAppProductscomplete(bool success, List<CurrencyItemModel> items);
    public abstract event OnDownloadInAppProductscomplete DownloadInAppProductsComplete;

    public abstract List<CurrencyItemModel> LastDownloadedItems { get; }

    public List<CurrencyItemModel> StoreItems
    {
        get { return LastDownloadedItems; }
    }

    public abstract void DownloadInAppItems();

    public abstract CurrencyItemModel ItemWithProductId(string productId);
}
