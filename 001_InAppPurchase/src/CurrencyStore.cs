/*
 * Currency store screen. Init connects the item list to ShopManager, shows a spinner while
 * products download, and then fills the list or shows a network error. Tapping an item starts a
 * purchase through ShopManager. Show registers the purchase-completed callback and Hide removes
 * it, so results reach this screen only while it is shown. ShopProductFinishedPurchase turns each
 * of the three handled results into an alert or a direct call, and every path ends in
 * ShopManager.Instance.FinishedPurchasingResult, the alert paths only once their alert is hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CurrencyStore : UIGlobalModule
{

#pragma warning disable 0108
  [SerializeField] CurrencyIncomeItemList _currencyIncomeItemList;
	[SerializeField] GameObject _spinnerHolder;
	[SerializeField] UILabel _errorMessage;
	[SerializeField] GameObject _validateContainer;
	[SerializeField] UILabel _validateTitle;
	[SerializeField] UILabel validateMessage;
	[SerializeField] UILabel _validateButtonLabel;
	[SerializeField] GameObject _validateButton;
#pragma warning restore 0108	
		

	SpinnerModule _spinner;
	FrameModule frameModule;
	UIWidget backgroundWidget;
	/// <summary>
	/// Raised only for a failed purchase of an ordinary product, when its error alert is hidden and
	/// before ShopManager is told of the failure.
	/// </summary>
	public event Action onFinishedPurchaseFailed; 

	#region UIGLOBALMODULE
	public override void Init()
	{
			_currencyIncomeItemList.PreInit(ShopManager.Instance);
			_currencyIncomeItemList.onPurchaseCurrencyButtonPressed = CurrencyIncomeItemListOnPurchaseCurrencyButtonPressed;
			// The spinner goes up before the fetch starts, and ShopProductsFinishedDownloading
			// takes it down.
			ShowSpinner(true);
			ShopManager.Instance.FetchCurrencyStuff(ShopProductsFinishedDownloading);

			_spinner = GetComponent<SpinnerModule>();

			frameModule = GetComponentInChildren<FrameModule>();
			frameModule.Init(GetComponent<UIWidget>());

			// A screen-sized widget added beside the item list under the list's parent; OnEnable
			// sizes the frame to it.
			backgroundWidget = NGUITools.AddWidget(_currencyIncomeItemList.transform.parent.gameObject);
			backgroundWidget.gameObject.name = "Background";
			backgroundWidget.width = Screen.width;
			backgroundWidget.height = Screen.height;
	}

	void ShopProductsFinishedDownloading(bool success, List<CurrencyItemModel> items)
	{
			// ShowSpinner also hides the error panel, so it has to run before ShowErrorScreen or
			// the error would not stay visible.
			ShowSpinner(false);
			if (success) {
					_currencyIncomeItemList.ResetData(items);
			} else {
					ShowErrorScreen(StaticManager.GetString("generic_network_error"));
			}
	}

	void ShopProductFinishedPurchase(string productId, string receipt, ShopManager.InAppPurchaseResult purchaseResult, DownloadResult validationDownloadResult)
	{
			LogError("PURCHASE RESULT: " + purchaseResult + " SERVER DOWNLOAD RESULT " + validationDownloadResult.result);
			switch (purchaseResult) {
			case ShopManager.InAppPurchaseResult.SUCCESS:
					// A validation result of 0 means the server accepted the receipt; any other
					// value takes the failure branch.
					if (validationDownloadResult.result == 0) {
							string thankYouMessage = StaticManager.GetString("thank_you_for_purchasing");
							string daysAndHoursLeftVipMessage = StaticManager.GetString("vip_subscription_time_left", validationDownloadResult.data.day.ToString(), validationDownloadResult.data.hour.ToString());
							string hoursAndMinutesleftVipMessage = StaticManager.GetString("vip_subscription_time_hrmin", validationDownloadResult.data.hour.ToString(),  validationDownloadResult.data.minute.ToString());
							string minutesAndSecondsleftVipMessage = StaticManager.GetString("vip_subscription_time_minsec", validationDownloadResult.data.minute.ToString(),  validationDownloadResult.data.second.ToString());
							string secondsleftVipMessage = StaticManager.GetString("vip_subscription_time_sec", validationDownloadResult.data.second.ToString());
							
							// Only the largest nonzero time unit is added. For example, 0 days, 3
							// hours and 15 minutes picks the hours-and-minutes string filled with
							// 3 and 15; all zeros leave only the thank-you line.
							string message = thankYouMessage;
							if (validationDownloadResult.data.day > 0) {
									message += "\n" + daysAndHoursLeftVipMessage;
							} else if (validationDownloadResult.data.hour > 0) {
									message += "\n" + hoursAndMinutesleftVipMessage;
							} else if (validationDownloadResult.data.minute > 0) {
									message += "\n" + minutesAndSecondsleftVipMessage;
							} else if (validationDownloadResult.data.second > 0) {
									message += "\n" + secondsleftVipMessage;
							}
							AlertModule.CreateAlertModal("","", new AlertOptions(typeof(SpinnerModule)) {
									message = message,
							}).onHide = () => {
									ShopManager.Instance.FinishedPurchasingResult(true);
							};
					} else {
							string debugMessage = "Failed to verify product receipt with server: Verify receipt result: " + validationDownloadResult.result + " Classification: " + validationDownloadResult.classification + " Error Name: " + validationDownloadResult.name + " Error Message: " + validationDownloadResult.message;
							LogWarning(debugMessage);
							string userMessage = StaticManager.GetString("error_verifying_receipts");
							// The debug text with the server's classification, name and message
							// goes to the alert along with the localized text the player sees.
							AlertModule.CreateAlertModal(debugMessage, userMessage, new AlertOptions(typeof(SpinnerModule)) {
									message = userMessage,
							}).onHide = () => {
									ShopManager.Instance.FinishedPurchasingResult(false);
							};
					}
					break;
			case ShopManager.InAppPurchaseResult.FAIL:
					LogWarning("Purchase error: " + productId);
					// A failure on the receipt-validation-pending id still reports true to
					// ShopManager, unlike the failure of an ordinary product.
					if (productId == ShopManager.RECEIPT_VALIDATION_PENDING_PRODUCT_ID) {
							string message = StaticManager.GetString("error_verifying_receipts");
							AlertModule.CreateAlertModal("", message, "").onHide = () => {
									ShopManager.Instance.FinishedPurchasingResult(true);
							};
					} else {
							string message = StaticManager.GetString("adultsonly_error_generic");
							AlertModule.CreateAlertModal("", message, "").onHide = () => {
									if (onFinishedPurchaseFailed != null) {
											onFinishedPurchaseFailed();
									}
									ShopManager.Instance.FinishedPurchasingResult(false);
							};
					}
					break;
			case ShopManager.InAppPurchaseResult.CANCEL:
					LogWarning("Cancel product");
					// A cancel shows no alert and reports false at once.
					ShopManager.Instance.FinishedPurchasingResult(false);
					break;
			}
	}

	/// <summary>A tab of the store, for a package of its items.</summary>
	public void AddTab(string tabName, object tabData)
	{
			// Makes a new GameObject named "Tab " plus the name, with a UILabel showing the name,
			// as a child of this store.
			UILabel tab = new GameObject("Tab " + tabName).AddComponent<UILabel>();
			tab.transform.SetParent(transform);
			tab.text = tabName;
	}

	public override void Show()
	{
			gameObject.SetActive(true);
			// Purchase results arrive through this callback only between Show and Hide.
			ShopManager.Instance.AddPurchaseCompletedCallback(ShopProductFinishedPurchase);
	}

	void OnEnable()
	{
			// Refits the frame to the full-screen background whenever the object is enabled. It
			// needs Init to have run, since frameModule is assigned there.
			frameModule.Show(backgroundWidget);
	}

	void OnDisable()
	{

	}

	public override void Hide()
	{
			ShopManager.Instance.RemovePurchaseCompletedCallback(ShopProductFinishedPurchase);
			gameObject.SetActive(false);
	}

	void CurrencyIncomeItemListOnPurchaseCurrencyButtonPressed(CurrencyItemModel currencyItemModel)
	{
			LogError("CurrencyIncomeItemListOnPurchaseCurrencyButtonPressed purchase" + currencyItemModel);
			ShopManager.Instance.PurchaseCurrencyItem(currencyItemModel);
	}

	void ShowSpinner(bool show)
	{
			// Both spinner states reset the screen to the item list with the error and validate
			// panels hidden.
			HideErrorScreenAndValidateScreen();
			_spinnerHolder.SetActive(show);
	}

	void ShowErrorScreen(string message)
	{
			_errorMessage.text = message;
			_errorMessage.transform.parent.gameObject.SetActive(true);
			_currencyIncomeItemList.gameObject.SetActive(false);
	}

	void ShowValidateScreen(int numberOfUnvalidatedReceipts)
	{
			// A count above 1 uses the plural strings; 1 or less uses the singular ones.
			if (numberOfUnvalidatedReceipts > 1) {
					_validateTitle.text = StaticManager.GetString("validating_receipts_title");
					validateMessage.text = StaticManager.GetString("validating_receipts_message");
					_validateButtonLabel.text = StaticManager.GetString("validating_receipts_button");
			} else {
					_validateTitle.text = StaticManager.GetString("validating_receipt_title");
					validateMessage.text = StaticManager.GetString("validating_receipt_message");
					_validateButtonLabel.text = StaticManager.GetString("validating_receipt_button");
			}
			_validateContainer.SetActive(true);
			_currencyIncomeItemList.gameObject.SetActive(false);
			_validateButton.OnTap((go) => {
					ShowSpinner(true);
					// A successful validation reloads the list from ShopManager's cached currency
					// items.
					ShopManager.Instance.ValidateAllUnvalidatedReceipts((didValidate) => {
							if (didValidate) {
									_currencyIncomeItemList.ResetData(ShopManager.Instance.GetCurrencyItems());
							} else {
									ShowErrorScreen(StaticManager.GetString("generic_network_error"));
							}
							ShowSpinner(false);
					});
			});
	}

	void HideErrorScreenAndValidateScreen()
	{
			_errorMessage.transform.parent.gameObject.SetActive(false);
			_validateContainer.SetActive(false);
			_currencyIncomeItemList.gameObject.SetActive(true);
	}
	#endregion UIGLOBALMODULE

	/// <summary>
	/// With Conditional, calls to these three methods, including the building of their message
	/// strings, are compiled out unless the symbol is defined.
	/// </summary>
	[System.Diagnostics.Conditional("ENABLE_ERROR_LOGS")] 
	static void LogError(string msg, UnityEngine.Object context = null)
	{
			Debug.LogError(msg, context);
	}

	[System.Diagnostics.Conditional("ENABLE_ERROR_LOGS")]
	static void LogWarning(string msg, UnityEngine.Object context = null)
	{
			Debug.LogWarning(msg, context);
	}

	[System.Diagnostics.Conditional("ENABLE_DEBUG_LOGS")]
	static void Log(string msg, UnityEngine.Object context = null)
	{
			Debug.Log(msg, context);
	}
}
