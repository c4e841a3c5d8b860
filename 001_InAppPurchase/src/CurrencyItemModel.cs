/*
 * Describes one purchasable currency item whose values are set once by the constructor. Lowercase
 * alias properties return the same values under other names, and a helper builds the JSON body
 * that is sent for purchase verification.
 */
using System;

public class CurrencyItemModel
{
    public enum CurrencyCategory
    {
        Undefined,
        Coins
    }

    CurrencyCategory _category;
    /// <summary>
    /// The constructor fills this field through the set-only StoreItemToken property, and
    /// StoreItemId reads it back.
    /// </summary>
    string storeItemToken;
    public string localizedPrice;
    int _tabIndex;

    public CurrencyItemModel(string storeItemId, string storeItemToken, string itemId, string displayName,
        string displayText, string icon, int payoutAmount, bool isConsumable)
    {
        this.DisplayName = displayName;
        this.DisplayText = displayText;
        this.ItemId = itemId;
        this.PayoutAmount = payoutAmount;
        this.IsConsumable = isConsumable;
        this.StoreItemIdentifier = storeItemId;
        this.StoreItemToken = storeItemToken;
        this.Icon = icon;
    }

    public string DisplayName { get; private set; }
    public string currencyTitle { get { return DisplayName; } }

    public string DisplayText { get; private set; }
    public string description { get { return DisplayText; } }

    public string ItemId { get; private set; }

    public int PayoutAmount { get; private set; }
    public int numberOfCredits { get { return PayoutAmount; } }

    public bool IsConsumable { get; private set; }

    public string StoreItemIdentifier { get; private set; }

    public string Icon { get; private set; }

    /// <summary>
    /// Parsing ignores case and also accepts numeric text, so both "coins" and "1" give Coins. Text
    /// that fails to parse leaves the current category unchanged.
    /// </summary>
    public void SetCategory(string category)
    {
        CurrencyCategory outCategory = CurrencyCategory.Undefined;
        if (Enum.TryParse(category, true, out outCategory))
        {
            _category = outCategory;
        }
    }

    public int CategoryOrderIndex
    {
        set { _tabIndex = value; }
    }

    public string StoreItemToken
    {
        set { this.storeItemToken = value; }
    }

    public string StoreItemId
    {
        get { return storeItemToken; }
    }

    /// <summary>What the server is asked to verify for a purchase of this item.</summary>
    public string GetPurchaseVerificationBody()
    {
        // The values are concatenated without escaping, so they must contain no quotes or
        // backslashes. For example, token abc and item coins_1 give
        // {"store_item_token":"abc","in_app_purchase_id":"coins_1"}.
        return "{\"store_item_token\":\"" + storeItemToken + "\",\"in_app_purchase_id\":\"" + ItemId + "\"}";
    }

    public string LocalizedPrice
    {
        set { localizedPrice = value; }
    }
}
