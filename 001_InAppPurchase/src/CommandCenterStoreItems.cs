/*
 * Downloads the in-app store catalogue, turns its JSON into CurrencyItemModel objects and keeps
 * the latest list for lookup. DownloadInAppItems sends the request through RequestManager, and
 * OnDownloadInAppItemsComplete parses the reply and raises DownloadInAppProductsComplete with true
 * and the list, or with false and null on failure. LastDownloadedItems and ItemWithProductId only
 * read the cached list, so they return null until a download has succeeded.
 */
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

	/// <summary>
	/// Replaced only on a successful parse, so failed downloads keep whatever list was cached
	/// before.
	/// </summary>
	private List<CurrencyItemModel> _lastCurrencyItemDownloaded = null;

#region load/parse Shop json

	/// <summary>
	/// Static, so the URL is read from BCConfig once and shared by all instances.
	/// </summary>
	static string _getItemsUrl = null;

	public override void DownloadInAppItems()
	{
		if (_getItemsUrl == null)
		{
			_getItemsUrl = BCConfig.Instance.GetStoreInAppItemsURL();
		}

		RequestManager.Instance.Request(CommandCenterKeys.StoreInAppItems, _getItemsUrl, OnDownloadInAppItemsComplete);
	}

	/// <summary>
	/// Every early return and error branch still raises the event, so listeners hear back once for
	/// each reply handled here.
	/// </summary>
	private void OnDownloadInAppItemsComplete(Seltalio.HTTP.IRequest request, bool cache)
	{
		if(request == null)
		{
			if(DownloadInAppProductsComplete!=null) 
				DownloadInAppProductsComplete(false, null);

			return;
		}

		if (request.Response == null)
		{
			if(DownloadInAppProductsComplete!=null) 
				DownloadInAppProductsComplete(false, null);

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
					DownloadInAppProductsComplete(true, _lastCurrencyItemDownloaded);
			}
			else
			{
				BCLog.Error("Error CommandCenterStoreItems.OnDownloadInAppItemsComplete() storesList == null");
				if (DownloadInAppProductsComplete != null)
					DownloadInAppProductsComplete(false, null);
			}
		}  
		else
		{
			BCLog.Error("Error CommandCenterStoreItems.OnDownloadInAppItemsComplete() cmd.CheckDownloadError(o)");

			if(DownloadInAppProductsComplete!=null) 
				DownloadInAppProductsComplete(false, null);
		}
	}

#endregion

	public override List<CurrencyItemModel> LastDownloadedItems
	{
		get { return _lastCurrencyItemDownloaded; }
	}

	public override CurrencyItemModel ItemWithProductId(string productId)
	{
		// Matches on StoreItemIdentifier, not on the in-app purchase id, and returns null when
		// nothing has been downloaded or no item matches.
		return _lastCurrencyItemDownloaded == null ? null : _lastCurrencyItemDownloaded.Find(item => item.StoreItemIdentifier == productId);
	}

	private List<CurrencyItemModel> parseArrayOfInteractiveStoreItemsDynamic(JSONObject objects)
	{
		List<CurrencyItemModel> items = new List<CurrencyItemModel>();
		foreach (JSONObject o in objects.list)
		{
			// Each entry is read field by field, and payout amount and category order index are
			// read as integer values and cast to int.
			CurrencyItemModel item = new CurrencyItemModel(o.GetField(CCStoreItemIdentifier).str, o.GetField(CCToken).str, o.GetField(CCInAppPurchaseId).str,
				o.GetField(CCDisplayName).str, o.GetField(CCDisplayText).str, o.GetField(CCIconName).str, (int)o.GetField(CCPayoutAmount).i, o.GetField(CCIsConsumable).b);
			item.SetCategory(o.GetField(CCCategory).str);
			item.CategoryOrderIndex = (int)o.GetField(CCCategoryOrderIndex).i;
			items.Add(item);
		}
		return items;
	}
		

}
