// store, coins, frame: the currency store screen with buying coins, the coin counter, and the frame around content.
using System;
using System.Collections.Generic;
using UnityEngine;
using static Program;

public static class Store
{
	/// <summary>
	/// Adds three runnable demos to the screen table under the keys "store", "coins" and "frame".
	/// Each key maps to a method with no arguments that builds its own objects and prints what
	/// happens.
	/// </summary>
	public static void Register(Dictionary<string, Action> screens)
	{
		screens["store"] = StoreScreen;
		screens["coins"] = Coins;
		screens["frame"] = Frame;
	}

	/// <summary>The store screen as the scene holds it: the row prefab, the frame with its background, the error screen.
	/// The UI root runs Init once the store is active, before the store's own OnEnable.</summary>
	public static CurrencyStore BuildStore()
	{
		Server.BuildDialogs();
		new GameObject("ShopManager").AddComponent<ShopManager>();
		var root = new GameObject("CurrencyStore");
		// The root stays inactive while components are added and wired, so none of them is enabled
		// before its fields are filled in.
		root.SetActive(false);
		var store = root.AddComponent<CurrencyStore>();
		var content = root.AddComponent<UIWidget>();
		content.width = 900;
		content.height = 560;
		root.AddComponent<SpinnerModule>();
		var frame = new GameObject("Frame");
		frame.transform.SetParent(root.transform);
		frame.AddComponent<UIWidget>();
		frame.AddComponent<FrameModule>();
		new GameObject("FrameBackground").AddComponent<UIWidget>().transform.SetParent(frame.transform);
		Scene.FillBlanks(store);
		var errorScreen = new GameObject("ErrorScreen");
		errorScreen.transform.SetParent(root.transform);
		// The error label is moved under ErrorScreen. Toggling ErrorScreen then shows or hides the
		// message, and PrintStore reads it at the path "ErrorScreen/_errorMessage".
		root.transform.Find("_errorMessage").SetParent(errorScreen.transform);

		var list = Part<CurrencyIncomeItemList>(store, "_currencyIncomeItemList");
		Scene.FillBlanks(list);
		var prefab = new GameObject("CurrencyIncomeItem");
		prefab.SetActive(false);
		Scene.FillBlanks(prefab.AddComponent<CurrencyIncomeItem>());
		Scene.Set(list, "_currencyIncomeItemPrefab", prefab);
		store.enabled = false;
		root.SetActive(true);
		store.Init();
		store.enabled = true;
		return store;
	}

	/// <summary>
	/// Prints the spinner, the error screen, and one line for each direct child of the scroll view.
	/// An inactive row is reported as having no price.
	/// </summary>
	static void PrintStore(CurrencyStore store)
	{
		Console.WriteLine("  spinner " + (store.transform.Find("_spinnerHolder").gameObject.activeSelf ? "shown" : "hidden")
			+ ", error screen " + (store.transform.Find("ErrorScreen").gameObject.activeSelf ? "\"" + Part<UILabel>(store, "ErrorScreen/_errorMessage").text + "\"" : "hidden"));
		foreach (Transform row in store.transform.Find("_currencyIncomeItemList/_scrollView"))
			Console.WriteLine("  row " + row.name + (row.gameObject.activeSelf ? ": " + Part<UILabel>(row, "_descriptionLabel").text + " | "
				+ Part<UILabel>(row, "_coinLabel").text + " coins | " + Part<UILabel>(row, "_priceLabel").text : " (hidden: no price)"));
	}

	static void StoreScreen()
	{
		GameServer.Start();
		Console.WriteLine("> the scene loads the store screen; the UI root runs Init()");
		var store = BuildStore();
		PrintStore(store);
		// Loading counts as done once the spinner is hidden. Printing before this wait shows the
		// spinner, and printing after it shows the loaded rows.
		Program.FramesUntil(() => !store.transform.Find("_spinnerHolder").gameObject.activeSelf);
		Console.WriteLine("> the catalogue and the store's prices arrive");
		PrintStore(store);
		var frame = Part<UIWidget>(store, "Frame");
		Console.WriteLine("  frame " + frame.width + "x" + frame.height + ", background widget " + Part<UIWidget>(store, "Background").width + "x" + Part<UIWidget>(store, "Background").height);
		store.onFinishedPurchaseFailed += () => Console.WriteLine("onFinishedPurchaseFailed");
		Console.WriteLine("> Hide(), Show()");
		store.Hide();
		Console.WriteLine("  store " + (store.gameObject.activeSelf ? "shown" : "hidden"));
		store.Show();
		Console.WriteLine("  store " + (store.gameObject.activeSelf ? "shown" : "hidden"));

		var row = store.transform.Find("_currencyIncomeItemList/_scrollView/Pouch of coins");
		Console.WriteLine("> the player taps " + row.name + "'s button");
		// A tap is simulated by sending OnClick to the button object, which is what NGUI's input
		// sends to a tapped object.
		row.Find("_actionButtonGameObject").gameObject.SendMessage("OnClick", null);
		// Runs frames until an object named "AlertModal" exists, and only then reads its message.
		Program.FramesUntil(() => GameObject.Find("AlertModal") != null);
		var alert = GameObject.Find("AlertModal").GetComponent<AlertModule>();
		Console.WriteLine("  alert: \"" + alert.message + "\"");
		Console.WriteLine("> the player dismisses the alert");
		alert.Hide();

		// With the listener closed, the second Init cannot reach the server. The last printout
		// shows how the store looks when loading fails.
		GameServer.Stop();
		Console.WriteLine("> Init() again, with the server down");
		store.Init();
		Program.FramesUntil(() => !store.transform.Find("_spinnerHolder").gameObject.activeSelf);
		PrintStore(store);
	}

	/// <summary>The coin counter as the scene holds it, its button taking taps through a collider, and the scene's label pool.</summary>
	public static Currency BuildCoins()
	{
		new GameObject("ClearPool").AddComponent<ClearPool>();
		return Build<Currency>("Currency", coins => {
			// The shown state of the button is read from the enabled flag of this collider. Show
			// and Hide can then be checked through "takes taps" or "off".
			coins.transform.Find("button").gameObject.AddComponent<Collider>();
			Part<UILabel>(coins, "currencyLabel").width = 140;
		});
	}

	static void Coins()
	{
		// The account balance is set before Show, so the label text comes from this number,
		// 1234567.
		SmartSocialManager.Instance.GetAccountManager().coins = 1234567;
		var coins = BuildCoins();
		coins.Init();
		coins.onCurrencyButtonPress = go => Console.WriteLine("onCurrencyButtonPress(" + go.name + ")");
		Console.WriteLine("> Show() with " + SmartSocialManager.Instance.GetAccountManager().coins + " coins in the account");
		coins.Show();
		Console.WriteLine("  label \"" + Part<UILabel>(coins, "currencyLabel").text + "\" " + Part<UILabel>(coins, "currencyLabel").width
			+ " wide, background " + Part<UISprite>(coins, "currencyBg").width + " wide, button " + (Part<Collider>(coins, "button").enabled ? "takes taps" : "off"));
		Console.WriteLine("> the player taps the button");
		coins.transform.Find("button").gameObject.SendMessage("OnClick", null);
		Console.WriteLine("> Hide()");
		coins.Hide();
		Console.WriteLine("  button " + (Part<Collider>(coins, "button").enabled ? "takes taps" : "off"));
	}

	static void Frame()
	{
		// Runs twice: once with 400x300 content and once with 0x0 content, to show how the frame
		// handles empty content.
		foreach (var size in new[] { new[] { 400, 300 }, new[] { 0, 0 } }) {
			var content = new GameObject("Content").AddComponent<UIWidget>();
			content.width = size[0];
			content.height = size[1];
			// The content is placed off the origin, so the printout shows whether Init moves the
			// frame to the content's position.
			content.transform.position = new Vector3(0.5f, -0.25f, 0f);
			var frame = new GameObject("Frame").AddComponent<FrameModule>();
			var frameWidget = frame.gameObject.AddComponent<UIWidget>();
			var background = new GameObject("Background").AddComponent<UIWidget>();
			// The background widget is a child of the frame, and the printout reads its size after
			// Init.
			background.transform.SetParent(frame.transform);
			Console.WriteLine("> Init(content " + content.width + "x" + content.height + " at " + content.transform.position + ")");
			frame.Init(content);
			Console.WriteLine("  frame " + frameWidget.width + "x" + frameWidget.height + " at " + frame.transform.position
				+ ", background " + background.width + "x" + background.height);
		}
	}
}
