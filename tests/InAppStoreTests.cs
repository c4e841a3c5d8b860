/*
 * Exercises the in-app store against a simulated Android purchase bridge. Each test instance wires
 * every store event into a string log, initialises the store and asks for product info, and the
 * tests then read that log. Purchases go through Buy, which sets the bridge's answer for a single
 * purchase. Each store call that needs the bridge is followed by PlayerLoop.RunFrame so its reply
 * gets delivered.
 */
using System.Collections.Generic;
using System.Text.Json;
using com.seltalio.inapppurchase;
using InAppPurchase;
using UnityEngine;
using Xunit;

// The engine stand-in is one static scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class InAppStoreTests
{
	const string Coins = "champs.coins.500";
	const string Vip = "champs.vip.month";

	/// <summary>
	/// xUnit builds a new instance per test, so each test starts with its own store and an empty
	/// log.
	/// </summary>
	readonly InAppStore store = new InAppStore();
	readonly List<string> events = new List<string>();
	string receipt, receiptBase64, token;

	public InAppStoreTests()
	{
		store.InitializationFinished += success => events.Add("init " + success);
		store.RequestInappsItemsInfoDone += (success, items) => {
			var line = "info " + success;
			foreach (var item in items)
				line += " " + item.productId + "=" + item.localizedPrice;
			events.Add(line);
		};
		store.OnItemPurchaseResponse += (id, r, r64, t, result) => {
			events.Add("purchase " + id + " " + result);
			receipt = r; receiptBase64 = r64; token = t;
		};
		store.OnItemRestored += (id, r, cookie, t, validation) => events.Add("restored " + id + " " + (r == receipt));
		store.ItemRestored += result => events.Add("restore " + result);
		store.ItemRefunded += (id, r, cookie, validation) => events.Add("refunded " + id + " " + (r == receipt));
		store.Init();
		PlayerLoop.RunFrame(0.1f);
		// Coins is requested as consumable and Vip as not. The store does not know champs.unknown,
		// so it is left out of the info it returns.
		store.RequestInappsInfo(new Dictionary<string, bool> { { Coins, true }, { Vip, false }, { "champs.unknown", true } });
		PlayerLoop.RunFrame(0.1f);
	}

	void Buy(string productId, AndroidPurchaseBridge.Answer answer)
	{
		AndroidPurchaseBridge.AnswerPurchasesWith(answer);
		try {
			store.PurchaseItem(productId);
			PlayerLoop.RunFrame(0.1f);
		} finally {
			// The answer goes back to Declined even when the purchase throws, so a Paid answer
			// never leaks into the next purchase.
			AndroidPurchaseBridge.AnswerPurchasesWith(AndroidPurchaseBridge.Answer.Declined);
		}
	}

	[Fact]
	public void InitConnectsToTheStore()
	{
		Assert.Equal("init True", events[0]);
		Assert.Equal("YOUR_ANDROID_LICENSE_KEY", store.getInAppAPIKey());
	}

	[Fact]
	public void ProductInfoComesFromTheStoreThenFromTheCache()
	{
		Assert.Equal("info True champs.coins.500=$0.99 champs.vip.month=$2.99", events[events.Count - 1]);
		events.Clear();
		// No frame is run here. The second request is answered at once from the cached info, with
		// both known products even though only one was asked for.
		store.RequestInappsInfo(new Dictionary<string, bool> { { Coins, true } });
		Assert.Equal(new[] { "info True champs.coins.500=$0.99 champs.vip.month=$2.99" }, events);
		Assert.Equal(IsIAPConsumableValue.Consumable, store.IsProductConsumable(Coins));
		// A product that was never requested gives IAPUnknown.
		Assert.Equal(IsIAPConsumableValue.IAPUnknown, store.IsProductConsumable("champs.coins.3000"));
	}

	[Theory]
	[InlineData(AndroidPurchaseBridge.Answer.Declined, Coins, "purchase champs.coins.500 Failed")]
	[InlineData(AndroidPurchaseBridge.Answer.Canceled, Coins, "purchase champs.coins.500 Canceled")]
	[InlineData(AndroidPurchaseBridge.Answer.Paid, "champs.unknown", "purchase champs.unknown ItemUnavailable")]
	public void UnpaidPurchasesFail(AndroidPurchaseBridge.Answer answer, string productId, string outcome)
	{
		Buy(productId, answer);
		Assert.Equal(outcome, events[events.Count - 1]);
		// A purchase that isn't paid reports a null receipt.
		Assert.Null(receipt);
	}

	[Fact]
	public void PaidPurchaseCompletesAndFinishingConsumesIt()
	{
		Buy(Coins, AndroidPurchaseBridge.Answer.Paid);
		Assert.Equal("purchase champs.coins.500 Completed", events[events.Count - 1]);
		// The receipt is JSON carrying the purchase token, and receiptBase64 is its UTF-8 text in
		// Base64.
		var purchase = JsonDocument.Parse(receipt).RootElement;
		Assert.Equal(token, purchase.GetProperty("purchaseToken").GetString());
		Assert.Equal(receipt, System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(receiptBase64)));

		// Buying a consumable again before it is finished answers AlreadyOwned; FinishPurchase
		// consumes it, so the next buy completes.
		Buy(Coins, AndroidPurchaseBridge.Answer.Paid);
		Assert.Equal("purchase champs.coins.500 AlreadyOwned", events[events.Count - 1]);

		store.FinishPurchase(Coins, purchase.GetRawText());
		PlayerLoop.RunFrame(0.1f);
		Buy(Coins, AndroidPurchaseBridge.Answer.Paid);
		Assert.Equal("purchase champs.coins.500 Completed", events[events.Count - 1]);
		// The second purchase is finished too, so no owned coins are left behind.
		store.FinishPurchase(Coins, receipt);
		PlayerLoop.RunFrame(0.1f);
	}

	[Fact]
	public void OwnedItemIsRestoredAtInitAndRefundIsNoticed()
	{
		Buy(Vip, AndroidPurchaseBridge.Answer.Paid);
		store.FinishPurchase(Vip, receipt); // not consumable: stays owned
		PlayerLoop.RunFrame(0.1f);
		events.Clear();

		// A second Init restores the still-owned Vip with the same receipt and then reports the
		// restore as Completed.
		store.Init();
		PlayerLoop.RunFrame(0.1f);
		Assert.Contains("restored champs.vip.month True", events);
		Assert.Equal("restore Completed", events[events.Count - 1]);

		// The refund is matched to the purchase by the receipt's orderId.
		AndroidPurchaseBridge.Refund(JsonDocument.Parse(receipt).RootElement.GetProperty("orderId").GetString());
		PlayerLoop.RunFrame(0.1f);
		Assert.Equal("refunded champs.vip.month True", events[events.Count - 1]);
	}
}
