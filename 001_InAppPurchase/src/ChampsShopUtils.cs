/*
 * Builds the store's tab list once, on first access to Instance: one package for each currency
 * category except Undefined. Each package gives its category's enum name as the tab name and the
 * category value itself as the tab data.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The currency store's packages: one tab for each category of currency item.
/// </summary>
public class ChampsShopUtils
{
    public class PackageDataItem
    {
        readonly CurrencyItemModel.CurrencyCategory _category;

        public PackageDataItem(CurrencyItemModel.CurrencyCategory category)
        {
            _category = category;
        }

        public string GetTabName()
        {
            return _category.ToString();
        }

        public object GetCurrencyTabData()
        {
            return _category;
        }
    }

    static ChampsShopUtils _instance;

    public static ChampsShopUtils Instance
    {
        get { return _instance ?? (_instance = new ChampsShopUtils()); }
    }

    public List<PackageDataItem> PackageData { get; private set; }

    ChampsShopUtils()
    {
        PackageData = new List<PackageDataItem>();
        // The tabs follow the order that Enum.GetValues returns, which sorts by underlying value.
        // An Undefined member is skipped, so it never becomes a tab.
        foreach (CurrencyItemModel.CurrencyCategory category in Enum.GetValues(typeof(CurrencyItemModel.CurrencyCategory)))
            if (category != CurrencyItemModel.CurrencyCategory.Undefined)
                PackageData.Add(new PackageDataItem(category));
    }
}
