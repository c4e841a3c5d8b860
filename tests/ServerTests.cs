using System;
using System.Collections.Generic;
using Seltalio.HTTP;
using Seltalio.HTTP.SimpleJSON;
using UnityEngine;
using Xunit;

public class HttpAdapterTests
{
	readonly DialogManager dialogs = Server.BuildDialogs();

	static DownloadResult Reply(string text, out string callbackText, float latency = 0f)
	{
		return Reply(out callbackText, latency, new SimulatedRequestResult(200, text));
	}

	/// <summary>The reply to a request that makes one attempt each, retrying after a tenth of a second.</summary>
	static DownloadResult Reply(out string callbackText, float latency, params SimulatedRequestResult[] attempts)
	{
		var request = new Request("GET", BCConfig.Instance.serverUrl + "simulated") { timeout = 5f, simulatedRequestLatency = latency, minBackOffTime = 0.1f };
		// One retry fewer than attempts, so every scripted result is used by one attempt and the
		// last one decides the reply.
		request.maximumRetryCount = (uint)attempts.Length - 1;
		request.simulatedRequestResults = attempts;
		request.SendAsync();
		DownloadResult result = null;
		string replyText = null;
		bool done = false;
		request.ThenMakeTheHttpAdapterRequest((t, r) => { replyText = t; result = r; done = true; });
		Assert.True(Program.FramesUntil(() => done));
		callbackText = replyText;
		return result;
	}

	static string Outcome(DownloadResult result)
	{
		// The shared results are told apart by reference. Any other result is a failure, named
		// with its error index and a note when it carries a message.
		if (result == DownloadResult.Success) return "Success";
		if (result == DownloadResult.TimedOut) return "TimedOut";
		if (result == DownloadResult.ServerRunningOldVerion) return "OldVersion";
		if (result == DownloadResult.UpdateTheApp) return "UpdateTheApp";
		return "Failure" + (result.errorCode != null ? " " + result.errorCode.errorIndex : "") + (result.message != null ? " message" : "");
	}

	[Fact]
	public void OkayAndFlaggedAreSuccesses()
	{
		string text;
		// An ok header is a success. Its timestamp, read as Unix seconds, becomes the server time
		// in UTC; the loading screen is told to initiate and no retry dialog shows.
		Assert.Null(Reply("{\"header\":{\"status\":\"ok\",\"timestamp\":1765432100}}", out text));
		Assert.Equal(new DateTime(2025, 12, 11, 5, 48, 20, DateTimeKind.Utc), GlobalTimer.timeFromServer);
		Assert.Equal(UIController.Loader.Initiate, UIController.instance.loadingScreenFade);
		Assert.False(dialogs.retryDialog.gameObject.activeSelf);

		// A flagged reply still counts as a success, but the callback gets hackerString instead of
		// the body.
		Assert.Null(Reply("{\"header\":{\"status\":\"flagged\"},\"coins\":99999}", out text));
		Assert.Equal(HttpAdapterDownloadData.hackerString, text);
	}

	/// <summary>
	/// Rejected carries a message and failed gives error index 0. Error code 7 keeps its index,
	/// while 42 falls back to 0. Error id 3 with HTTP 400 or 403 means the server or the app is out
	/// of date. A null, non-JSON or headerless body is a plain failure.
	/// </summary>
	[Theory]
	[InlineData("{\"header\":{\"status\":\"rejected\"}}", "Failure message")]
	[InlineData("{\"header\":{\"status\":\"failed\"}}", "Failure 0")]
	[InlineData("{\"header\":{\"status\":\"debug_error\"}}", "Failure")]
	[InlineData("{\"header\":{\"status\":\"whatever\"}}", "Failure")]
	[InlineData("{\"header\":{\"status\":\"error\",\"error\":{\"id\":-1,\"code\":7}}}", "Failure 7")]
	[InlineData("{\"header\":{\"status\":\"error\",\"error\":{\"id\":-1,\"code\":42}}}", "Failure 0")]
	[InlineData("{\"header\":{\"status\":\"error\",\"http_status\":400,\"error\":{\"id\":3}}}", "OldVersion")]
	[InlineData("{\"header\":{\"status\":\"error\",\"http_status\":403,\"error\":{\"id\":3}}}", "UpdateTheApp")]
	[InlineData(null, "Failure")]
	[InlineData("null", "Failure")]
	[InlineData("Service Unavailable", "Failure")]
	[InlineData("{\"coins\":5}", "Failure")]
	public void OtherRepliesAreFailures(string reply, string outcome)
	{
		string text;
		Assert.Equal(outcome, Outcome(Reply(reply, out text)));
	}

	[Fact]
	public void ErrorWithAnotherHttpStatusTellsTheServersError()
	{
		string text;
		// For error id 3 with any other HTTP status, the message quotes the server's own message.
		Assert.Equal("status:3 error message:\"Bad gateway\" http inside call:", Reply("{\"header\":{\"status\":\"error\",\"http_status\":502,\"error\":{\"id\":3,\"message\":\"Bad gateway\"}}}", out text).message);
	}

	[Fact]
	public void RetriedRequestAnswersWithItsLastAttemptAndAFailureIsItsOwn()
	{
		string text;
		// A first attempt with status 0 and no body is retried, and the ok second attempt makes
		// the reply a success.
		Assert.Null(Reply(out text, 0f, new SimulatedRequestResult(0, null), new SimulatedRequestResult(200, "{\"header\":{\"status\":\"ok\"}}")));
		// A failed reply gets its own DownloadResult object rather than the shared Failure
		// instance.
		Assert.NotSame(DownloadResult.Failure, Reply(null, out text));
	}

	[Fact]
	public void RequestStillConnectingAtItsTimeoutIsTimedOut()
	{
		string text;
		// A latency of 60 s outlasts the request's 5 s timeout.
		Assert.Equal("TimedOut", Outcome(Reply("{\"header\":{\"status\":\"ok\"}}", out text, 60f)));
	}

	[Fact]
	public void ResultHandlerShowsTheDialogThatFits()
	{
		var calls = new List<string>();
		Action success = () => calls.Add("success"), retry = () => calls.Add("retry"), cleanup = () => calls.Add("cleanup");
		// The log must read: success for Success; cleanup and retry for scheduled downtime once
		// the retry dialog is confirmed; cleanup for UserNotFound, which opens the error dialog at
		// index 4; retry when the dialog for the failure without cleanup is confirmed; success for
		// TimedOut with the last argument true.
		HttpAdapter.DownloadResultHandler(DownloadResult.Success, success, retry, cleanup);
		HttpAdapter.DownloadResultHandler(new DownloadResult(DownloadResult.Failure) { errorCode = ErrorCode.ScheduledServerDowntime }, success, retry, cleanup);
		dialogs.retryDialog.Confirm();
		HttpAdapter.DownloadResultHandler(new DownloadResult(DownloadResult.Failure) { errorCode = ErrorCode.UserNotFound }, success, retry, cleanup);
		Assert.True(dialogs.errorDialog.gameObject.activeSelf);
		Assert.Equal(4, dialogs.errorDialog.errorIndex);
		HttpAdapter.DownloadResultHandler(new DownloadResult(DownloadResult.Failure), success, retry);
		dialogs.iapDialog.Confirm();
		HttpAdapter.DownloadResultHandler(DownloadResult.TimedOut, success, retry, cleanup, true);
		Assert.Equal(new[] { "success", "cleanup", "retry", "cleanup", "retry", "success" }, calls);
	}
}

public class GameServerTests
{
	public GameServerTests()
	{
		// Each test gets its dialogs and a running server.
		Server.BuildDialogs();
		GameServer.Start();
	}

	static List<CurrencyItemModel> Download(CommandCenterStoreItems catalogue, out bool success)
	{
		List<CurrencyItemModel> items = null;
		bool? ok = null;
		// The handler records the outcome, and FramesUntil returns false if it never comes.
		catalogue.DownloadInAppProductsComplete += (s, list) => { ok = s; items = list; };
		catalogue.DownloadInAppItems();
		Assert.True(Program.FramesUntil(() => ok != null));
		success = ok.Value;
		return items;
	}

	[Fact]
	public void CatalogueComesFromTheServerAndFailsWithoutIt()
	{
		bool success;
		var catalogue = new CommandCenterStoreItems();
		// The fourth catalogue item is the VIP month, which is not consumable and pays 0.
		var item = Download(catalogue, out success)[3];
		Assert.True(success);
		Assert.Equal(("champs.vip.month", "st-vip-month", "VIP month", "A month of VIP", 0, false),
			(item.StoreItemIdentifier, item.StoreItemId, item.DisplayName, item.DisplayText, item.PayoutAmount, item.IsConsumable));
		Assert.Same(item, catalogue.ItemWithProductId("champs.vip.month"));

		// With the server stopped, the download fails with a null list; the server restarts even
		// if the asserts throw.
		GameServer.Stop();
		try {
			Assert.Null(Download(new CommandCenterStoreItems(), out success));
			Assert.False(success);
		} finally {
			GameServer.Start();
		}
		// An error header and an HTML body both count as download errors.
		Assert.True(ErrorHandler.CheckDownloadError(new JSONObject("{\"header\":{\"status\":\"error\"}}")));
		Assert.True(ErrorHandler.CheckDownloadError(new JSONObject("<html>")));
	}

	[Fact]
	public void ReceiptIsPaidOnlyWhenTheStoreSoldIt()
	{
		string receipt, receiptBase64, token;
		var store = TestScene.PaidPurchase("champs.coins.500", out receipt, out receiptBase64, out token);
		var backend = new ChampsShopBackend();
		var replies = new List<string>();
		// Each validation reply is logged either as the paid flag from the body or as the error
		// index.
		backend.ReceiptValidationComplete += (r, text, result) => replies.Add(result == DownloadResult.Success ? "paid " + JSON.Parse(text)["paid"] : "error " + result.errorCode.errorIndex);
		try {
			// The receipt with a token the store never issued is refused with error 5, and the
			// same receipt with the real token is paid.
			backend.ValidateReceiptAndPay(new ReceiptData("st-coins-500", "champs.coins.500", receipt, receiptBase64, "claimed-token", 500));
			Assert.True(Program.FramesUntil(() => replies.Count == 1));
			backend.ValidateReceiptAndPay(new ReceiptData("st-coins-500", "champs.coins.500", receipt, receiptBase64, token, 500));
			Assert.True(Program.FramesUntil(() => replies.Count == 2));
			Assert.Equal(new[] { "error 5", "paid true" }, replies);
		} finally {
			// The coins are consumed afterwards, so they are not left owned.
			store.FinishPurchase("champs.coins.500", receipt);
			PlayerLoop.RunFrame(0.1f);
		}
	}

	[Fact]
	public void OfflineValidationAnswersTheTestCodeOfTheItemAfterSeconds()
	{
		bool success;
		var catalogue = new CommandCenterStoreItems();
		Download(catalogue, out success);
		// The dummy backend works from the downloaded catalogue and answers result 1 after between
		// one and about five seconds.
		var backend = new DummyChampsShopBackend(catalogue);
		DownloadResult result = null;
		backend.ReceiptValidationComplete += (r, text, res) => result = res;
		float start = Time.time;
		backend.ValidateReceiptAndPay(new ReceiptData("st-coins-1200", "champs.coins.1200", "{}", "e30=", "offline-token", 1200));
		Assert.True(Program.FramesUntil(() => result != null));
		Assert.Equal(1, result.result);
		Assert.InRange(Time.time - start, 1f, 5.1f);
	}
}
