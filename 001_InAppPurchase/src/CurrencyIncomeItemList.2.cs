using UnityEngine;

public class CurrencyIncomeItemList : MonoBehaviour
{

    private class CurrencyItemAdapter : ArrayAdapter<CurrencyItemModel>
    {

        public event CurrencyIncomeItem.OnPurchaseCurrencyButtonPressed ActionButtonPressed;

    }
}
