using System.Collections.Generic;
using com.seltalio.inapppurchase;
using UnityEngine;

/// <summary>A purchase that the store paid, for the tests that need one.</summary>
static class TestScene
{
	/// <summary>Buys a consumable through InAppStore with the billing stand-in paying; gives the receipt's parts.</summary>
	public static InAppStore PaidPurchase(string productId, out string receipt, out string receiptBase64, out string token)
	{
		// Each call makes a new store, which the caller must finish the purchase on.
		var store = new InAppStore();
		string paidReceipt = null, paidReceiptBase64 = null, paidToken = null;
		store.OnItemPurchaseResponse += (id, r, r64, t, result) => { paidReceipt = r; paidReceiptBase64 = r64; paidToken = t; };
		store.Init();
		store.RequestInappsInfo(new Dictionary<string, bool> { { productId, true } });
		// A frame lets the product info arrive before buying.
		PlayerLoop.RunFrame(0.1f);
		AndroidPurchaseBridge.AnswerPurchasesWith(AndroidPurchaseBridge.Answer.Paid);
		try {
			store.PurchaseItem(productId);
			PlayerLoop.RunFrame(0.1f);
		} finally {
			// Later purchases are declined again.
			AndroidPurchaseBridge.AnswerPurchasesWith(AndroidPurchaseBridge.Answer.Declined);
		}
		receipt = paidReceipt;
		receiptBase64 = paidReceiptBase64;
		token = paidToken;
		return store;
	}
}
