using System.Collections.Generic;
using com.seltalio.inapppurchase;
using UnityEngine;

/// <summary>A purchase that the store paid, for the tests that need one.</summary>
static class TestScene
{
	/// <summary>Buys a consumable through InAppStore with the billing stand-in paying; gives the receipt's parts.</summary>
	public static InAppStore PaidPurchase(string productId, out string receipt, out string receiptBase64, out string token)
	{
		var store = new InAppStore();
		string r = null, r64 = null, t = null;
		store.OnItemPurchaseResponse += (id, a, b, c, result) => { r = a; r64 = b; t = c; };
		store.Init();
		store.RequestInappsInfo(new Dictionary<string, bool> { { productId, true } });
		PlayerLoop.RunFrame(0.1f);
		AndroidPurchaseBridge.AnswerPurchasesWith(AndroidPurchaseBridge.Answer.Paid);
		try {
			store.PurchaseItem(productId);
			PlayerLoop.RunFrame(0.1f);
		} finally {
			AndroidPurchaseBridge.AnswerPurchasesWith(AndroidPurchaseBridge.Answer.Declined);
		}
		receipt = r;
		receiptBase64 = r64;
		token = t;
		return store;
	}
}
