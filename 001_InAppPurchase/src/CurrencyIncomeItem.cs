/*
 * A shop row that shows one currency pack and reports presses of its button. Assigning
 * currencyItem fills the description, credit and price labels, or hides the row when there is no
 * model or no localized price. Awake routes the button's click to ActionButtonPressed, which
 * carries whichever model was assigned last.
 */
using UnityEngine;

public partial class CurrencyIncomeItem : MonoBehaviour
{       
    [SerializeField]
    private GameObject _actionButtonGameObject;
    [SerializeField]
    private UILabel _descriptionLabel;
    [SerializeField]
    private UILabel _coinLabel;
    [SerializeField]
    private UILabel _priceLabel;
    [SerializeField]
    private UISprite _coinSprite;
    private CurrencyItemModel _currencyItem;


    public delegate void OnPurchaseCurrencyButtonPressed(CurrencyItemModel itemModel);
    public event OnPurchaseCurrencyButtonPressed ActionButtonPressed;


    public CurrencyItemModel currencyItem
    {
        set
        {
            _currencyItem = value;
            CurrencyItemChanged();
        }
    }

    private void CurrencyItemChanged()
    {
        // A row without a model or without a localized price cannot be priced or bought, so it
        // deactivates itself instead of showing empty labels.
        if( _currencyItem == null || _currencyItem.localizedPrice == "" || _currencyItem.localizedPrice == null)
        { 
            Disappear();
            return;
        }

        UIHelper.SetName(gameObject, _currencyItem.currencyTitle);

        _descriptionLabel.text = _currencyItem.description;
        // The "D" format writes the whole number with no group separators, so 1500 credits show as
        // "1500".
        _coinLabel.text = _currencyItem.numberOfCredits.ToString("D");

        _priceLabel.text = _currencyItem.localizedPrice;
    }


    void Awake()
    {

        UIEventListener.Get(_actionButtonGameObject).onClick = OnActionButtonPressed;

    }


    /// <summary>The row leaves the list.</summary>
    public void Disappear()
    {
        gameObject.SetActive(false);
    }

    private void OnActionButtonPressed(GameObject go)
    {
        if (ActionButtonPressed != null)
        {
            // The model is null if the button is pressed before currencyItem has been assigned.
            ActionButtonPressed(this._currencyItem);
        }
    }

}
