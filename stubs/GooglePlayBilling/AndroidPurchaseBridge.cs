// Stand-in for the Android billing plug-in (the Java class com.seltalio.inapppurchase.AndroidPurchaseBridge over
// Google Play billing) that AndroidPurchaseProvider calls through AndroidJavaClass. It knows the products in
// products.json, answers every purchase as not paid unless a test's own call to AnswerPurchasesWith says
// otherwise, keeps what it sold until it is consumed, and answers by UnitySendMessage to the callback object.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using com.unity3d.player;

namespace com.seltalio.inapppurchase
{
	public static class AndroidPurchaseBridge
	{
		public enum Answer { Declined, Canceled, Paid }

		// Google Play billing response codes
		const int USER_CANCELED = 1, ITEM_UNAVAILABLE = 4, ERROR = 6, ITEM_ALREADY_OWNED = 7;

		class Purchase
		{
			public string productId, orderId, token, json;
			public bool consumed, refunded;
		}

		static readonly Dictionary<string, JsonElement> _products = JsonSerializer
			.Deserialize<JsonElement[]>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "stubs", "GooglePlayBilling", "products.json")))
			.ToDictionary(p => p.GetProperty("productId").GetString());
		static readonly List<Purchase> _purchases = new List<Purchase>();
		static Answer _answer = Answer.Declined;
		static string _callbackObject;

		/// <summary>For tests only: how the player answers the purchases that follow.</summary>
		public static void AnswerPurchasesWith(Answer answer)
		{
			_answer = answer;
		}

		/// <summary>For tests only: Google refunds an order and notifies the app.</summary>
		public static void Refund(string orderId)
		{
			var purchase = _purchases.First(p => p.orderId == orderId);
			purchase.consumed = purchase.refunded = true;
			Send("PurchaseRefunded", purchase.json);
		}

		/// <summary>What the game's server asks Google: was the purchase with this token paid, and not refunded?</summary>
		public static bool IsPaid(string purchaseToken)
		{
			return _purchases.Any(p => p.token == purchaseToken && !p.refunded);
		}

		public static void init(string apiKey, string callbackObject)
		{
			_callbackObject = callbackObject;
			Send("InitSuccessful", "");
			restorePurchases(string.Join(";", _products.Keys));
		}

		public static bool canMakePurchases()
		{
			return _callbackObject != null;
		}

		public static void requestProductInfo(string productIds)
		{
			if (!canMakePurchases()) {
				Send("ProductRequestFailed", "");
				return;
			}
			var known = productIds.Split(';').Where(_products.ContainsKey).Select(id => _products[id]);
			Send("ProductRequestSuccessful", JsonSerializer.Serialize(known));
		}

		public static bool startPurchase(string productId, string developerPayload)
		{
			if (!canMakePurchases())
				return false;
			int responseCode = _answer == Answer.Canceled ? USER_CANCELED : ERROR;
			if (!_products.ContainsKey(productId))
				responseCode = ITEM_UNAVAILABLE;
			else if (Owned().Any(p => p.productId == productId))
				responseCode = ITEM_ALREADY_OWNED;
			else if (_answer == Answer.Paid) {
				// Order IDs here follow the purchase count, as GPA.0001, GPA.0002 and so on.
				// Google Play's own order IDs are not short sequential numbers like these.
				var orderId = "GPA." + (_purchases.Count + 1).ToString("0000");
				var purchaseToken = Guid.NewGuid().ToString("N");
				var purchase = new Purchase { productId = productId, orderId = orderId, token = purchaseToken };
				purchase.json = JsonSerializer.Serialize(new {
					orderId, packageName = "com.seltalio.champs", productId, purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
					purchaseState = 0, developerPayload, purchaseToken });
				_purchases.Add(purchase);
				Send("PurchasePurchased", purchase.json);
				return true;
			}
			Send("PurchaseFailed", JsonSerializer.Serialize(new { productId, responseCode }));
			return true;
		}

		public static void consumePurchase(string productId, string purchaseData)
		{
			var purchase = Owned().FirstOrDefault(p => p.productId == productId && p.json == purchaseData);
			if (purchase == null)
				return;
			purchase.consumed = true;
			Send("ConsumeFinished", purchaseData);
		}

		public static bool restorePurchases(string productIds)
		{
			if (!canMakePurchases())
				return false;
			var ids = productIds.Split(';');
			var restored = Owned().Where(p => ids.Contains(p.productId)).ToList();
			foreach (var purchase in restored)
				Send("PurchaseRestored", purchase.json);
			Send("RestoreFinished", string.Join(";", restored.Select(p => p.productId)));
			return true;
		}

		static IEnumerable<Purchase> Owned()
		{
			return _purchases.Where(p => !p.consumed).ToList();
		}

		static void Send(string callback, string message)
		{
			UnityPlayer.UnitySendMessage(_callbackObject, "AndroidPurchaseProvider_" + callback, message);
		}
	}
}
