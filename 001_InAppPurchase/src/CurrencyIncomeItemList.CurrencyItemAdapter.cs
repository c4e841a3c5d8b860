/*
 * Private nested adapter over CurrencyItemModel items that declares a purchase-button event the
 * enclosing list can subscribe to.
 */
using UnityEngine;

public partial class CurrencyIncomeItemList : MonoBehaviour
{

    private class CurrencyItemAdapter : ArrayAdapter<CurrencyItemModel>
    {

        public event CurrencyIncomeItem.OnPurchaseCurrencyButtonPressed ActionButtonPressed;

    }
}
