/*
 * Tests for the currency store screen, run against a game server that the constructor starts, plus
 * separate tests for the coin counter and the frame layout. The constructor builds a store, then
 * waits frame by frame with Program.FramesUntil until the spinner hides before showing the store.
 * Buy sets how the billing bridge answers, taps a row's button, waits for the alert modal and
 * returns its message. Shared global state is always restored in finally blocks so later tests
 * start clean: the server stays running, the bridge answers Declined and the offline-backend flag
 * is off.
 */
using System;
using System.Text.Json;
using com.seltalio.inapppurchase;
using UnityEngine;
using Xunit;

public class StoreTests
{
	readonly CurrencyStore store;

	public StoreTests()
	{
		GameServer.Start();
		store = Store.BuildStore();
		// Right after building, the spinner must be visible, before the catalogue and prices
		// arrive.
		Assert.True(Spinner.activeSelf);
		ShowOnceLoaded(store);
	}

	/// <summary>Waits for the catalogue and the store's prices, then shows the store.</summary>
	static void ShowOnceLoaded(CurrencyStore store)
	{
		// The assertion fails the test if FramesUntil reports that the spinner never hid.
		Assert.True(Program.FramesUntil(() => !store.transform.Find("_spinnerHolder").gameObject.activeSelf));
		store.Show();
	}

	GameObject Spinner { get { return store.transform.Find("_spinnerHolder").gameObject; } }

	static Transform Row(CurrencyStore store, string name)
	{
		return store.transform.Find("_currencyIncomeItemList/_scrollView/" + name);
	}

	/// <summary>Taps the row's button with the store answering so, dismisses the alert and gives its message, or null.</summary>
	static string Buy(CurrencyStore store, string row, AndroidPurchaseBridge.Answer answer, Action afterTap = null)
	{
		AndroidPurchaseBridge.AnswerPurchasesWith(answer);
		try {
			Row(store, row).Find("_actionButtonGameObject").gameObject.SendMessage("OnClick", null);
			if (afterTap != null)
				afterTap();
			// With no alert, the purchase ended silently, as a canceled one does, so null is
			// returned; finally still resets the answer.
			if (!Program.FramesUntil(() => GameObject.Find("AlertModal") != null))
				return null;
		} finally {
			// Resetting to Declined in finally keeps a failed tap from leaving the next test's
			// purchases paid.
			AndroidPurchaseBridge.AnswerPurchasesWith(AndroidPurchaseBridge.Answer.Declined);
		}
		var alert = GameObject.Find("AlertModal").GetComponent<AlertModule>();
		alert.Hide();
		return alert.message;
	}

	[Fact]
	public void StoreListsTheItemsThatHaveAPriceOrTheNetworkError()
	{
		var row = Row(store, "Sack of coins");
		Assert.Equal(("1,200 coins for the shop", "1200", "$1.99"), (Program.Part<UILabel>(row, "_descriptionLabel").text,
			Program.Part<UILabel>(row, "_coinLabel").text, Program.Part<UILabel>(row, "_priceLabel").text));
		// A row still under its default clone name stays hidden, so only priced items show.
		Assert.False(Row(store, "CurrencyIncomeItem(Clone)").gameObject.activeSelf);
		Assert.Equal(43 + Screen.width / 2, Program.Part<UIWidget>(store, "Frame").width);

		// With the server stopped, Init fails; restarting it in finally keeps the remaining steps
		// and tests online.
		GameServer.Stop();
		try {
			store.Init();
			Assert.True(Program.FramesUntil(() => !Spinner.activeSelf));
		} finally {
			GameServer.Start();
		}
		Assert.Equal(StaticManager.GetString("generic_network_error"), Program.Part<UILabel>(store, "ErrorScreen/_errorMessage").text);
		Assert.False(store.transform.Find("_currencyIncomeItemList").gameObject.activeSelf);
	}

	[Fact]
	public void UnpaidPurchaseEndsFailed()
	{
		bool failed = false;
		store.onFinishedPurchaseFailed += () => failed = true;
		// A declined purchase shows the generic error and raises onFinishedPurchaseFailed; a
		// canceled one shows no alert.
		Assert.Equal(StaticManager.GetString("adultsonly_error_generic"), Buy(store, "Pouch of coins", AndroidPurchaseBridge.Answer.Declined));
		Assert.True(failed);
		Assert.Null(Buy(store, "Pouch of coins", AndroidPurchaseBridge.Answer.Canceled));
	}

	[Fact]
	public void PaidPurchaseThanksWithTheVipTimeAndIsConsumedWhenDismissed()
	{
		string thanks = StaticManager.GetString("thank_you_for_purchasing") + "\n" + StaticManager.GetString("vip_subscription_time_left", "1", "0");
		Assert.Equal(thanks, Buy(store, "Chest of coins", AndroidPurchaseBridge.Answer.Paid));
		// The same product bought again gets the same thanks, so dismissing the first alert
		// consumed that purchase instead of blocking the second.
		Assert.Equal(thanks, Buy(store, "Chest of coins", AndroidPurchaseBridge.Answer.Paid));
	}

	[Fact]
	public void ReceiptThatTheServerRefusedDoesNotHoldUpTheNextPurchase()
	{
		string receipt, receiptBase64, token;
		// A purchase paid outside the store screen supplies a receipt whose order number predicts
		// the next one.
		TestScene.PaidPurchase("champs.coins.500", out receipt, out receiptBase64, out token).FinishPurchase("champs.coins.500", receipt);
		// For example, orderId "GPA.0041" gives 41, and the refund below targets "GPA.0042",
		// padded to four digits.
		int lastOrder = int.Parse(JsonDocument.Parse(receipt).RootElement.GetProperty("orderId").GetString().Substring("GPA.".Length));
		var storeAfter = Store.BuildStore(); // the store above took over the billing plug-in's messages
		ShowOnceLoaded(storeAfter);
		// Refunding the order during the tap makes the server refuse its receipt; the next
		// purchase must still succeed.
		Assert.Equal(StaticManager.GetString("error_verifying_receipts"), Buy(storeAfter, "Pouch of coins", AndroidPurchaseBridge.Answer.Paid,
			() => AndroidPurchaseBridge.Refund("GPA." + (lastOrder + 1).ToString("0000"))));
		Assert.StartsWith(StaticManager.GetString("thank_you_for_purchasing"), Buy(storeAfter, "Sack of coins", AndroidPurchaseBridge.Answer.Paid));
	}

	[Fact]
	public void FailedValidationIsReportedAndLeavesThePurchase()
	{
		// The flag only has to be set while the store is built, so it is cleared right after.
		BCConfig.Instance.offlineShopBackend = true;
		CurrencyStore offlineStore;
		try {
			offlineStore = Store.BuildStore();
		} finally {
			BCConfig.Instance.offlineShopBackend = false;
		}
		ShowOnceLoaded(offlineStore);
		Assert.Equal(StaticManager.GetString("error_verifying_receipts"), Buy(offlineStore, "Sack of coins", AndroidPurchaseBridge.Answer.Paid));
		// Buying again gives the generic error because the failed validation left the earlier
		// purchase in place.
		Assert.Equal(StaticManager.GetString("adultsonly_error_generic"), Buy(offlineStore, "Sack of coins", AndroidPurchaseBridge.Answer.Paid));
	}
}

public class CurrencyAndFrameTests
{
	[Fact]
	public void CoinCounterShowsTheAccountAndTakesTapsUntilHidden()
	{
		// The balance is set before Init so the counter reads it.
		SmartSocialManager.Instance.GetAccountManager().coins = 1234567;
		var coins = Store.BuildCoins();
		var button = coins.transform.Find("button").gameObject;
		var collider = button.GetComponent<Collider>();
		coins.Init();
		GameObject tapped = null;
		coins.onCurrencyButtonPress = go => tapped = go;
		coins.Show();
		var label = Program.Part<UILabel>(coins, "currencyLabel");
		Assert.Equal("1,234,567", label.text);
		Assert.Equal(label.width + 54, Program.Part<UISprite>(coins, "currencyBg").width);
		button.SendMessage("OnClick", null);
		Assert.Same(button, tapped);
		coins.Hide();
		// Hiding disables the button's collider, so taps stop reaching it.
		Assert.False(collider.enabled);
	}

	[Theory]
	[InlineData(400, 300, 243, 214, 431, 353)]
	[InlineData(-100, -100, 24, 24, 12, 12)]
	public void FrameFitsItsContentWithMinimums(int width, int height, int frameWidth, int frameHeight, int bgWidth, int bgHeight)
	{
		var content = new GameObject("Content").AddComponent<UIWidget>();
		content.width = width;
		content.height = height;
		content.transform.position = new Vector3(2f, 1f, 0.5f);
		var frame = new GameObject("Frame").AddComponent<FrameModule>();
		var frameWidget = frame.gameObject.AddComponent<UIWidget>();
		var background = new GameObject("Background").AddComponent<UIWidget>();
		// The background must be a child of the frame before Init, which sizes it along with the
		// frame.
		background.transform.SetParent(frame.transform);
		frame.Init(content);
		Assert.Equal((frameWidth, frameHeight, bgWidth, bgHeight), (frameWidget.width, frameWidget.height, background.width, background.height));
		// The frame takes the content's x and z, with y lowered by 0.01: here 1 becomes 0.99.
		Assert.Equal((2f, 0.99f, 0.5f), (frame.transform.position.x, frame.transform.position.y, frame.transform.position.z));
	}
}
