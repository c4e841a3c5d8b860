using UnityEngine;
using System.Collections.Generic;

public partial class CommandCenterStoreItems : AbstractCommandCenterStoreItems
{
	public override event OnDownloadInAppProductscomplete DownloadInAppProductsComplete;

#region command center keys

	private const string CCStoreItemIdentifier = "store_item_identifier";
	private const string CCDisplayName = "display_name";
	private const string CCInAppPurchaseId = "in_app_purchase_id";
	private const string CCIconName = "icon";
	private const string CCDisplayText = "display_text";
	private const string CCCategory = "category";
	private const string CCCategoryOrderIndex = "category_order_index";
	private const string CCPayoutAmount = "payout_amount";
	private const string CCToken = "token";
	private const string CCIsConsumable = "is_consumable";

#endregion

	private List<CurrencyItemModel> _lastCurrencyItemDownloaded = null;

#region load/parse Shop json

	static string _getItemsUrl = null;

	public override void DownloadInAppItems()
	{
		if (_getItemsUrl == null)
		{
			_getItemsUrl = BCConfig.Instance.GetStoreInAppItemsURL();
		}

		RequestManager.Instance.Request(CommandCenterKeys.StoreInAppItems, _getItemsUrl, OnDownloadInAppItemsComplete);
	}

	private void OnDownloadInAppItemsComplete(Seltalio.HTTP.IRequest request, bool cache)
	{
		if(request == null)
		{
			if(DownloadInAppProductsComplete!=null) 
				DownloadInAppProductsComplete(null);

			return;
		}

		if (request.Response == null)
		{
			if(DownloadInAppProductsComplete!=null) 
				DownloadInAppProductsComplete(null);

			return;
		}

		string s = request.Response.Text;
		JSONObject j = new JSONObject(s);
		if (!ErrorHandler.CheckDownloadError(j))
		{
			JSONObject objects = j.GetField(CommandCenterKeys.InAppItems); 
		
			if(objects != null)
			{
				_lastCurrencyItemDownloaded = parseArrayOfInteractiveStoreItemsDynamic(objects);
			

				if(DownloadInAppProductsComplete!=null) 
					DownloadInAppProductsComplete(_lastCurrencyItemDownloaded);
			}
			else
			{
				BCLog.Error("Error CommandCenterStoreItems.OnDownloadInAppItemsComplete() storesList == null");
				if (DownloadInAppProductsComplete != null)
					DownloadInAppProductsComplete(null);
			}
		}  
		else
		{
			BCLog.Error("Error CommandCenterStoreItems.OnDownloadInAppItemsComplete() cmd.CheckDownloadError(o)");

			if(DownloadInAppProductsComplete!=null) 
				DownloadInAppProductsComplete(null);
		}
	}

#endregion
		

}
