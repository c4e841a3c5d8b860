// server-reply, catalogue, validate, validate-offline: the game's server replies as HttpAdapter reads them and acts on
// them, the store catalogue, and receipt validation online (against the server stand-in) and offline.
using System;
using System.Collections.Generic;
using System.Text;
using Seltalio.HTTP;
using UnityEngine;

public static class Server
{
	/// <summary>
	/// Maps four command-line names to the runs below; Program.Main runs the one it is given.
	/// </summary>
	public static void Register(Dictionary<string, Action> screens)
	{
		screens["server-reply"] = ServerReply;
		screens["catalogue"] = Catalogue;
		screens["validate"] = Validate;
		screens["validate-offline"] = ValidateOffline;
	}

	/// <summary>The scene's UI root with its three dialogs, hidden, as the scene would hold them.</summary>
	public static DialogManager BuildDialogs()
	{
		var ui = new GameObject("UI").AddComponent<UIController>();
		// The same DialogManager is stored on the UIController and returned, so the caller reads
		// the very dialogs that HttpAdapter shows.
		var dialogs = ui.dialogManager = ui.gameObject.AddComponent<DialogManager>();
		dialogs.errorDialog = new GameObject("ErrorDialog").AddComponent<Dialog>();
		dialogs.iapDialog = new GameObject("IAPDialog").AddComponent<Dialog>();
		dialogs.retryDialog = new GameObject("RetryDialog").AddComponent<Dialog>();
		// All three start inactive, so after each reply the only dialogs that are active are those
		// the handler turned on.
		foreach (var dialog in new[] { dialogs.errorDialog, dialogs.iapDialog, dialogs.retryDialog })
			dialog.gameObject.SetActive(false);
		return dialogs;
	}

	static string Describe(DownloadResult result)
	{
		// Success is matched by reference to the shared DownloadResult.Success; any other result
		// is printed as its header and body ids, followed by the error index and the message only
		// when they are set.
		if (result == DownloadResult.Success)
			return "Success";
		return result.stringIdHeader + " / " + result.stringIdBody + (result.errorCode != null ? ", error code " + result.errorCode.errorIndex : "")
			+ (result.message != null ? ", message " + result.message : "");
	}

	static void ServerReply()
	{
		var dialogs = BuildDialogs();
		// Five replies in turn: a success that carries a server timestamp, two errors with
		// different codes and messages, a status that is neither ok nor error, and text that is
		// not JSON.
		var replies = new[] {
			"{\"header\":{\"status\":\"ok\",\"timestamp\":1765432100},\"coins\":500}",
			"{\"header\":{\"status\":\"error\",\"error\":{\"id\":-1,\"code\":7,\"message\":\"Down for maintenance\"}}}",
			"{\"header\":{\"status\":\"error\",\"error\":{\"id\":-1,\"code\":5,\"message\":\"Invalid purchase token\"}}}",
			"{\"header\":{\"status\":\"rejected\"}}",
			"Service Unavailable",
		};
		foreach (var reply in replies) {
			Console.WriteLine("> the server replies: " + reply);
			var request = new Request("GET", BCConfig.Instance.serverUrl + "simulated");
			// Each reply is given status 200, so only the body differs from one reply to the next.
			request.simulatedRequestResults = new[] { new SimulatedRequestResult(200, reply) };
			request.SendAsync();
			DownloadResult result = null;
			bool done = false;
			// done is set only inside the callback; if it never runs, FramesUntil stops after 1500
			// frames and result stays null.
			request.ThenMakeTheHttpAdapterRequest((text, r) => { result = r; done = true; Console.WriteLine("  callback text: " + text); });
			Program.FramesUntil(() => done);
			Console.WriteLine("  callback result: " + Describe(result) + (result == null ? ", server time " + GlobalTimer.timeFromServer.ToString("u") : ""));
			// The three actions only print, so the output shows which of success, retry or
			// clean-up the handler picked for this result.
			HttpAdapter.DownloadResultHandler(result, () => Console.WriteLine("  success()"), () => Console.WriteLine("  retry()"), () => Console.WriteLine("  cleanUpError()"));
			// Each dialog the handler left active is printed and then confirmed, as if the player
			// tapped it, before the next reply is tried.
			foreach (var dialog in new[] { dialogs.errorDialog, dialogs.iapDialog, dialogs.retryDialog })
				if (dialog.gameObject.activeSelf) {
					Console.WriteLine("  shows " + dialog.name + ": " + dialog.header + " / " + dialog.body + " [" + dialog.confirm + "]"
						+ (dialog == dialogs.errorDialog ? " error " + dialog.errorIndex : ""));
					Console.WriteLine("  > the player taps " + dialog.confirm);
					dialog.Confirm();
				}
		}
	}

	static List<CurrencyItemModel> Download(CommandCenterStoreItems catalogue)
	{
		List<CurrencyItemModel> items = null;
		bool done = false;
		// The handler writes into this call's locals; it is removed at the end, so a later
		// Download on the same catalogue does not run this handler as well.
		AbstractCommandCenterStoreItems.OnDownloadInAppProductscomplete completed = (success, list) => {
			Console.WriteLine("DownloadInAppProductsComplete(" + success + ", " + (list == null ? "null" : list.Count + " items") + ")");
			items = list;
			done = true;
		};
		catalogue.DownloadInAppProductsComplete += completed;
		catalogue.DownloadInAppItems();
		// If the event does not fire within FramesUntil's limit, items stays null and null is
		// returned.
		Program.FramesUntil(() => done);
		catalogue.DownloadInAppProductsComplete -= completed;
		return items;
	}

	static void Catalogue()
	{
		GameServer.Start();
		var catalogue = new CommandCenterStoreItems();
		Console.WriteLine("> DownloadInAppItems() from " + BCConfig.Instance.GetStoreInAppItemsURL());
		foreach (var item in Download(catalogue))
			Console.WriteLine("  " + item.StoreItemIdentifier + " (token " + item.StoreItemId + "): " + item.DisplayName + ", \"" + item.DisplayText + "\", "
				+ item.PayoutAmount + " coins, " + (item.IsConsumable ? "consumable" : "not consumable"));
		// With the server stopped, the second download's outcome is shown only by the handler's
		// line; its return value is ignored.
		GameServer.Stop();
		Console.WriteLine("> DownloadInAppItems() with the server down");
		Download(catalogue);
	}

	static void Validate()
	{
		BuildDialogs();
		GameServer.Start();
		// The purchase token and product id are claimed by the client alone; the run shows what
		// the backend and the server make of a receipt the store never sold.
		var purchase = "{\"orderId\":\"GPA.9999\",\"productId\":\"champs.coins.500\",\"purchaseToken\":\"claimed-token\"}";
		// The base64 field is built from the same UTF-8 bytes as the JSON, so both forms of the
		// receipt agree.
		var receipt = new ReceiptData("st-coins-500", "champs.coins.500", purchase, Convert.ToBase64String(Encoding.UTF8.GetBytes(purchase)), "claimed-token", 500);
		var backend = new ChampsShopBackend();
		bool done = false;
		backend.ReceiptValidationComplete += (r, text, result) => {
			Console.WriteLine("ReceiptValidationComplete(" + r.productId + ", " + text + ", " + Describe(result) + ")");
			done = true;
		};
		Console.WriteLine("> ValidateReceiptAndPay(a receipt for " + receipt.productId + " that the store never sold)");
		backend.ValidateReceiptAndPay(receipt);
		Program.FramesUntil(() => done);
	}

	static void ValidateOffline()
	{
		GameServer.Start();
		var catalogue = new CommandCenterStoreItems();
		Download(catalogue);
		var backend = new DummyChampsShopBackend(catalogue);
		// Counts validations sent but not yet answered: it goes up after each call and down in
		// each ReceiptValidationComplete, and the wait below ends when it is back at zero.
		int pending = 0;
		backend.ReceiptValidationComplete += (r, text, result) => {
			Console.WriteLine(string.Format("  after {0:0.0} s: ReceiptValidationComplete({1}, {2}, result {3})", Time.time - start, r.productId, text ?? "null", result.result));
			pending--;
		};
		// GetRange(0, 2) takes the catalogue's first two items, so the download must have brought
		// at least two.
		foreach (var item in catalogue.StoreItems.GetRange(0, 2)) {
			Console.WriteLine("> ValidateReceiptAndPay(" + item.StoreItemIdentifier + ") offline");
			backend.ValidateReceiptAndPay(new ReceiptData(item.StoreItemId, item.StoreItemIdentifier, "{}", "e30=", "offline-token", item.PayoutAmount));
			pending++;
		}
		// start is set after both calls are made, so each printed delay is counted from the moment
		// frames begin to run.
		start = Time.time;
		Program.FramesUntil(() => pending == 0);
	}

	static float start;
}
