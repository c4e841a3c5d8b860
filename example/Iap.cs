// iap: the in-app store against the Google Play billing stand-in, printing every event with its arguments.
using System;
using System.Collections.Generic;
using System.Linq;
using InAppPurchase;

public static class Iap
{
	/// <summary>
	/// Adds this run under the key "iap", the name Program.Main looks up from the first
	/// command-line argument.
	/// </summary>
	public static void Register(Dictionary<string, Action> screens)
	{
		screens["iap"] = Run;
	}

	static void Run()
	{
		var store = new InAppStore();
		store.InitializationFinished += success => Console.WriteLine("InitializationFinished(" + success + ")");
		// If items comes as null, the empty array takes its place, so Select and Join print []
		// instead of throwing.
		store.RequestInappsItemsInfoDone += (success, items) => Console.WriteLine("RequestInappsItemsInfoDone(" + success + ", ["
			+ string.Join(", ", (items ?? new ProductRequestResultInfo[0]).Select(i => i.productId + " " + i.localizedPrice)) + "])");
		store.OnItemPurchaseResponse += (id, receipt, receiptBase64, token, result) =>
			Console.WriteLine("OnItemPurchaseResponse(" + id + ", " + receipt + ", " + receiptBase64 + ", " + token + ", " + result + ")");
		store.OnItemRestored += (id, receipt, cookie, token, validation) =>
			Console.WriteLine("OnItemRestored(" + id + ", " + receipt + ", " + cookie + ", " + token + ", " + validation + ")");
		store.ItemRestored += result => Console.WriteLine("ItemRestored(" + result + ")");
		store.ItemRefunded += (id, receipt, cookie, validation) => Console.WriteLine("ItemRefunded(" + id + ", " + receipt + ", " + cookie + ", " + validation + ")");

		Console.WriteLine("> Init()");
		store.Init();
		// Runs one frame, so an answer the store gives on a later frame is printed before the next
		// step starts.
		Program.Frames(1);

		// Each product id maps to a flag passed along with the request; the IsProductConsumable
		// line below prints what the store reports for a true id, a false id and
		// champs.coins.3000, which was never in this dictionary.
		var products = new Dictionary<string, bool> { { "champs.coins.500", true }, { "champs.coins.1200", true }, { "champs.vip.month", false } };
		Console.WriteLine("> RequestInappsInfo(" + string.Join(", ", products.Keys) + ")");
		store.RequestInappsInfo(products);
		Console.WriteLine("  (asked the store; it answers on the next frame)");
		Program.Frames(1);
		Console.WriteLine("> RequestInappsInfo again");
		// No frame runs between this call and the lines that follow, so anything printed before
		// the next Frames call comes straight from the call itself.
		store.RequestInappsInfo(products);
		Console.WriteLine("  (answered from the cache, before any frame)");
		Console.WriteLine("> IsProductConsumable: champs.coins.500 " + store.IsProductConsumable("champs.coins.500")
			+ ", champs.vip.month " + store.IsProductConsumable("champs.vip.month") + ", champs.coins.3000 " + store.IsProductConsumable("champs.coins.3000"));

		Console.WriteLine("> PurchaseItem(champs.coins.500)");
		store.PurchaseItem("champs.coins.500");
		// One more frame, so a purchase answer given on the next frame is printed before the run
		// returns.
		Program.Frames(1);
	}
}
