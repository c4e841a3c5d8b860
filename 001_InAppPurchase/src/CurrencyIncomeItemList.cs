using UnityEngine;
using System.Collections.Generic;

using DG.Tweening;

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

    void PurchaseCurrencyButton(CurrencyItemModel itemModel)
    {
        if (PurchaseCurrencyButtonPressed != null)
        {
            PurchaseCurrencyButtonPressed(itemModel);
        }
    }

    public void AddItems(List<CurrencyItemModel> items)
    {
    }

    public void ClearItems()
    {

    }
}
