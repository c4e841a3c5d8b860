using System;
using System.Collections.Generic;
using System.Threading;
using com.seltalio.inapppurchase;
using UnityEngine;

/// <summary>What the scene and the host give the tests: frames, the UI's dialogs, and a purchase that the store paid.</summary>
static class TestScene
{
	public static bool FramesUntil(Func<bool> condition)
	{
		for (int i = 0; i < 1500 && !condition(); i++) {
			Thread.Sleep(2);
			PlayerLoop.RunFrame(1f / 30f);
		}
		return condition();
	}

	public static DialogManager Dialogs()
	{
		var ui = new GameObject("UI").AddComponent<UIController>();
		var dialogs = ui.dialogManager = ui.gameObject.AddComponent<DialogManager>();
		dialogs.errorDialog = new GameObject("ErrorDialog").AddComponent<Dialog>();
		dialogs.iapDialog = new GameObject("IAPDialog").AddComponent<Dialog>();
		dialogs.retryDialog = new GameObject("RetryDialog").AddComponent<Dialog>();
		foreach (var dialog in new[] { dialogs.errorDialog, dialogs.iapDialog, dialogs.retryDialog })
			dialog.gameObject.SetActive(false);
		return dialogs;
	}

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
