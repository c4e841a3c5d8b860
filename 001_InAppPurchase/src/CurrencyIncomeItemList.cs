/*
 * Builds the list of currency rows under a scroll view, with one prefab instance for each model,
 * and passes every row's button press on through a single list-level event. _items tracks the
 * created rows so ClearItems can destroy them. ResetData replaces the whole list, while AddItems
 * appends to what is already shown.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class CurrencyIncomeItemList : MonoBehaviour
{

    [SerializeField]
    private ScrollView _scrollView;
    [SerializeField]
    private GameObject _currencyIncomeItemPrefab;

    public event CurrencyIncomeItem.OnPurchaseCurrencyButtonPressed PurchaseCurrencyButtonPressed;


    void Awake()
    {
    }

    private List<CurrencyIncomeItem> _items = new List<CurrencyIncomeItem>();

    /// <summary>
    /// Assigning this replaces every existing subscriber instead of adding one.
    /// </summary>
    public CurrencyIncomeItem.OnPurchaseCurrencyButtonPressed onPurchaseCurrencyButtonPressed
    {
        set { PurchaseCurrencyButtonPressed = value; }
    }

    /// <summary>
    /// The shop manager argument is not read; the list is only emptied.
    /// </summary>
    public void PreInit(ShopManager shopManager)
    {
        ClearItems();
    }

    public void ResetData(List<CurrencyItemModel> items)
    {
        ClearItems();
        AddItems(items);
    }

    /// <summary>
    /// Each row's ActionButtonPressed is subscribed to this method, so a press on any row reaches
    /// the one list-level event.
    /// </summary>
    void PurchaseCurrencyButton(CurrencyItemModel itemModel)
    {
        if (PurchaseCurrencyButtonPressed != null)
        {
            PurchaseCurrencyButtonPressed(itemModel);
        }
    }

    public void AddItems(List<CurrencyItemModel> items)
    {
        foreach (CurrencyItemModel model in items)
        {
            GameObject row = NGUITools.AddChild(_scrollView.gameObject, _currencyIncomeItemPrefab);
            // The row is activated before its model is set, so a model with no localized price can
            // still switch the row off again through Disappear.
            row.SetActive(true);
            CurrencyIncomeItem item = row.GetComponent<CurrencyIncomeItem>();
            // The subscription is made before the model is assigned, and rows hidden by that
            // assignment stay in _items.
            item.ActionButtonPressed += PurchaseCurrencyButton;
            item.currencyItem = model;
            _items.Add(item);
        }
    }

    public void ClearItems()
    {
        foreach (CurrencyIncomeItem item in _items)
        {
            // Unity destroys the objects at the end of the frame, but the list is emptied at once,
            // so later calls never see these rows.
            Destroy(item.gameObject);
        }
        _items.Clear();
    }
}
