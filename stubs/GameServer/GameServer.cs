// Stand-in for the game's server (not available here): an HTTP server on this machine, at the address in the
// game's settings (Resources/BCConfig). It serves the store's in-app items from store_items.json in the Command
// Center format, and validates receipts for Cloud in the header/status format that HttpAdapter reads. A receipt is
// paid only when the Google Play stand-in sold that purchase and has not refunded it, which only a test can make so;
// an unpaid one is answered with the server's error for an invalid purchase token.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;
using com.seltalio.inapppurchase;
using Launch;

public static class GameServer
{
	static readonly JsonElement[] _items = JsonSerializer.Deserialize<JsonElement[]>(
		File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "stubs", "GameServer", "store_items.json")));
	static HttpListener _listener;
	const int PURCHASE_TOKEN_INVALID = 5;

	public static void Start()
	{
		if (_listener != null)
			return;
		_listener = new HttpListener();
		_listener.Prefixes.Add(BCConfig.Instance.serverUrl);
		_listener.Start();
		var listener = _listener;
		new Thread(() => {
			while (listener.IsListening)
				try { Serve(listener.GetContext()); } catch (Exception) { }
		}) { IsBackground = true }.Start();
	}

	/// <summary>For tests: the server goes away, so that it cannot be reached.</summary>
	public static void Stop()
	{
		if (_listener != null)
			_listener.Close();
		_listener = null;
	}

	static void Serve(HttpListenerContext context)
	{
		string path = context.Request.Url.AbsolutePath.TrimStart('/');
		object reply = null;
		if (path == BCConfig.Instance.storeInAppItemsPath)
			reply = new { header = Header(), in_app_items = _items };
		else if (path == BCConfig.Instance.fetchGachaResultPath)
			reply = Validate(HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd()));
		context.Response.StatusCode = reply == null ? 404 : 200;
		context.Response.ContentType = "application/json";
		var body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(reply));
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}

	static object Header(string status = Server.OKAY, object error = null)
	{
		return new Dictionary<string, object> { { Server.status, status }, { Server.HTTP_STATUS, 200 }, { "timestamp", DateTimeOffset.UtcNow.ToUnixTimeSeconds() }, { Server.ERROR, error } };
	}

	static object Validate(System.Collections.Specialized.NameValueCollection form)
	{
		var item = _items.FirstOrDefault(i => i.GetProperty("token").GetString() == form["store_item_token"]);
		bool paid = false;
		try {
			var purchase = JsonDocument.Parse(Convert.FromBase64String(form["receipt"] ?? "")).RootElement;
			paid = item.ValueKind == JsonValueKind.Object && form["purchase_token"] == purchase.GetProperty("purchaseToken").GetString()
				&& purchase.GetProperty("productId").GetString() == item.GetProperty("store_item_identifier").GetString()
				&& AndroidPurchaseBridge.IsPaid(form["purchase_token"]);
		} catch (Exception) {
		}
		if (!paid)
			return new { header = Header(Server.ERROR, new { id = -1, code = PURCHASE_TOKEN_INVALID, message = "The store has no paid purchase for this receipt" }) };
		var vip = TimeSpan.FromSeconds(item.GetProperty("vip_seconds").GetInt32());
		return new { header = Header(), result = 0, paid = true, data = new { day = vip.Days, hour = vip.Hours, minute = vip.Minutes, second = vip.Seconds } };
	}
}
