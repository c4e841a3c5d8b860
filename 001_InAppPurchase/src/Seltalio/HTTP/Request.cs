/*
 * Runs one HTTP exchange and keeps its outcome on the same object. Send loops over Attempt, and
 * each attempt ends either in Answer, which fills the status, headers and body and sets Done, or
 * in a caught exception that leaves TimedOut or Error. The worker thread writes state, and the
 * main-thread coroutine from ThenInvoke only polls it through isFinished. The response metadata
 * and body can be written to files and read back; LoadContents reuses the status, message and
 * headers already held, so LoadMetaData goes first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Seltalio.HTTP.SimpleJSON;

namespace Seltalio.HTTP
{
/// <summary>
/// An HTTP request over System.Net.Http, which is also its own response. Send blocks; SendAsync sends on a worker
/// thread. ThenInvoke calls back on the main thread once the request has finished, or is still connecting when
/// its timeout has passed. Simulated results, where given, answer the attempts instead of the network.
/// </summary>
public class Request : IRequest, IResponse
{
	byte[] _body;
	bool _chunkTaken;
	Headers _responseHeaders = new Headers();

	/// <summary>
	/// maximumRetryCount stays 0 here, so Send makes a single attempt unless a caller raises it.
	/// </summary>
	public Request(string method, string uri, byte[] bytes = null)
	{
		this.method = method;
		this.uri = new Uri(uri);
		this.bytes = bytes;
		headers = new Headers();
		acceptGzip = true;
		timeout = 30f;
		minBackOffTime = 0.5f;
		maxBackOffTime = 8f;
		simulatedRequestResults = new SimulatedRequestResult[0];
	}

	public string method { get; private set; }
	public string protocol { get { return "HTTP/1.1"; } }
	public byte[] bytes { get; set; }
	public Uri uri { get; set; }
	public IResponse response { get; set; }
	public IResponse Response { get { return response; } }
	public uint maximumRetryCount { get; set; }
	public bool acceptGzip { get; set; }
	public Exception exception { get; set; }
	public RequestState state { get; set; }
	public bool ignoreContentMD5 { get; set; }
	public bool ignoreCertificateErrors { get; set; }
	public float timeout { get; set; }
	public float minBackOffTime { get; set; }
	public float maxBackOffTime { get; set; }
	public Headers headers { get; private set; }
	/// <summary>
	/// Counts Done and every RequestState value declared after it as finished, so the enum's order
	/// decides when waiting stops.
	/// </summary>
	public bool isFinished { get { return state >= RequestState.Done; } }
	public bool isSuccessful { get { return state == RequestState.Done && category == ResponseCategory.Successful; } }
	public string statusMessage { get { return status + " " + message; } }
	public float simulatedRequestLatency { get; set; }
	public IEnumerable<SimulatedRequestResult> simulatedRequestResults { get; set; }

	public ConnectionState connectionState
	{
		get {
			switch (state) {
			case RequestState.Waiting:
			case RequestState.Reading:
				return ConnectionState.Connecting;
			case RequestState.Done:
				return ConnectionState.Completed;
			case RequestState.Canceled:
				return ConnectionState.Disposed;
			default:
				return ConnectionState.Error;
			}
		}
	}

	public string responseText { get { return Text; } }

	public int status { get; private set; }
	public string message { get; private set; }
	byte[] IResponse.bytes { get { return _body; } }
	Headers IResponse.headers { get { return _responseHeaders; } }
	public string Text { get { return _body == null ? null : Encoding.UTF8.GetString(_body); } }
	/// <summary>
	/// Casts the hundreds digit to the category, so 404 gives 4; 0, the value before any answer, or
	/// anything outside 100 to 599 gives Unknown.
	/// </summary>
	public ResponseCategory category { get { return status >= 100 && status < 600 ? (ResponseCategory)(status / 100) : ResponseCategory.Unknown; } }
	public bool isJSON { get { return ContentType.Contains("json"); } }
	public bool isTexture { get { return ContentType.StartsWith("image/"); } }

	/// <summary>
	/// An absent Content-Type reads as empty, so isJSON and isTexture return false instead of
	/// throwing.
	/// </summary>
	string ContentType
	{
		get {
			string contentType;
			return _responseHeaders.TryGetValue("Content-Type", out contentType) ? contentType : "";
		}
	}

	public object AsJSON()
	{
		return JSON.Parse(Text);
	}

	public Texture2D AsTexture()
	{
		Texture2D texture = new Texture2D(2, 2);
		texture.LoadImage(_body);
		return texture;
	}

	public byte[] TakeChunk()
	{
		// The whole body goes out once per answer; later calls get an empty array until Answer
		// clears the flag.
		byte[] chunk = _chunkTaken || _body == null ? new byte[0] : _body;
		_chunkTaken = true;
		return chunk;
	}

	public void SaveMetaData(string file)
	{
		File.WriteAllLines(file, new[] { status.ToString(), message }.Concat(_responseHeaders.Select(h => h.Key + ": " + h.Value)));
	}

	public void LoadMetaData(string file)
	{
		// Expects SaveMetaData's layout: status, message, then one "Key: Value" line per header,
		// split at the first ": " so values may contain it.
		string[] lines = File.ReadAllLines(file);
		status = int.Parse(lines[0]);
		message = lines[1];
		_responseHeaders = new Headers();
		foreach (string line in lines.Skip(2)) {
			int colon = line.IndexOf(": ");
			_responseHeaders[line.Substring(0, colon)] = line.Substring(colon + 2);
		}
	}

	public void SaveContents(string file)
	{
		File.WriteAllBytes(file, _body);
	}

	public void LoadContents(string file)
	{
		Answer(status, message, _responseHeaders, File.ReadAllBytes(file));
	}

	public void Send()
	{
		IEnumerator<SimulatedRequestResult> simulated = simulatedRequestResults.GetEnumerator();
		// Up to maximumRetryCount + 1 attempts; each consumes the next simulated result until they
		// run out, then the network is used. A Done answer ends the loop unless its category is
		// ServerError, while errors and timeouts retry.
		for (uint attempt = 0; ; attempt++) {
			Attempt(simulated.MoveNext() ? simulated.Current : null);
			if ((state == RequestState.Done && category != ResponseCategory.ServerError) || attempt >= maximumRetryCount)
				return;
			// Waiting during the pause keeps connectionState at Connecting. The pause doubles per
			// attempt up to the cap: with defaults 0.5, 1, 2, 4, 8, 8 seconds.
			state = RequestState.Waiting;
			Thread.Sleep(TimeSpan.FromSeconds(Math.Min(maxBackOffTime, minBackOffTime * Math.Pow(2, attempt))));
		}
	}

	public void SendAsync()
	{
		// Set before the thread starts, so isFinished is already false when SendAsync returns.
		state = RequestState.Waiting;
		new Thread(Send) { IsBackground = true }.Start();
	}

	public void ThenInvoke(Action<IRequest, bool> callback)
	{
		Dispatcher.Instance.StartCoroutine(InvokeWhenFinished(callback));
	}

	IEnumerator InvokeWhenFinished(Action<IRequest, bool> callback)
	{
		// Measured in game time from the ThenInvoke call; the callback runs once whether the
		// request finished or the wait ran out, with false as its second argument either way.
		float giveUpAt = Time.time + timeout;
		while (!isFinished && Time.time < giveUpAt)
			yield return null;
		callback(this, false);
	}

	void Attempt(SimulatedRequestResult simulated)
	{
		state = RequestState.Reading;
		try {
			if (simulated != null) {
				Thread.Sleep(TimeSpan.FromSeconds(simulatedRequestLatency));
				// Status 0 goes through the general catch and leaves the state at Error.
				if (simulated.status == 0)
					throw new HttpRequestException("Simulated connection failure");
				Answer(simulated.status, "Simulated", new Headers(), simulated.text == null ? null : Encoding.UTF8.GetBytes(simulated.text));
				return;
			}
			HttpClientHandler handler = new HttpClientHandler { AutomaticDecompression = acceptGzip ? DecompressionMethods.GZip : DecompressionMethods.None };
			if (ignoreCertificateErrors)
				handler.ServerCertificateCustomValidationCallback = (m, c, ch, e) => true;
			using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(timeout) }) {
				HttpRequestMessage httpRequest = new HttpRequestMessage(new HttpMethod(method), uri);
				if (bytes != null)
					httpRequest.Content = new ByteArrayContent(bytes);
				// A header the request headers reject moves to the content headers only when there
				// is a body; otherwise it is dropped.
				foreach (KeyValuePair<string, string> header in headers)
					if (!httpRequest.Headers.TryAddWithoutValidation(header.Key, header.Value) && httpRequest.Content != null)
						httpRequest.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
				HttpResponseMessage reply = client.Send(httpRequest);
				Headers replyHeaders = new Headers();
				// Repeated headers are joined into one value with ", ".
				foreach (KeyValuePair<string, IEnumerable<string>> header in reply.Headers.Concat(reply.Content.Headers))
					replyHeaders[header.Key] = string.Join(", ", header.Value);
				byte[] body = reply.Content.ReadAsByteArrayAsync().Result;
				// The body is checked only when the reply carries a Content-MD5 header.
				if (!ignoreContentMD5 && reply.Content.Headers.ContentMD5 != null && !MD5.HashData(body).SequenceEqual(reply.Content.Headers.ContentMD5))
					throw new InvalidDataException("Content-MD5 does not match the body");
				Answer((int)reply.StatusCode, reply.ReasonPhrase, replyHeaders, body);
			}
		} catch (TaskCanceledException e) {
			exception = e;
			state = RequestState.TimedOut;
		} catch (Exception e) {
			exception = e;
			state = RequestState.Error;
		}
	}

	void Answer(int status, string message, Headers headers, byte[] body)
	{
		this.status = status;
		this.message = message;
		_responseHeaders = headers;
		_body = body;
		_chunkTaken = false;
		// The request serves as its own response, and Done is set last, after the status, headers
		// and body.
		response = this;
		state = RequestState.Done;
	}

	/// <summary>The scene object whose coroutines wait for requests on the main thread.</summary>
	class Dispatcher : MonoBehaviour
	{
		static Dispatcher _instance;

		public static Dispatcher Instance
		{
			get {
				// Unity's null check also catches a destroyed dispatcher, so a new one is created.
				if (!_instance)
					_instance = new GameObject("Seltalio.HTTP.Dispatcher").AddComponent<Dispatcher>();
				return _instance;
			}
		}
	}
}
}
