/*
 * Declares an HTTP request whose inputs are the URI, body bytes and headers. Retry, backoff,
 * timeout, gzip and certificate settings tune how it runs. Send or SendAsync runs it, and
 * ThenInvoke takes a callback that receives the request and a flag. State, response, exception and
 * status members report the outcome, and the simulation properties inject latency and results.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Seltalio.HTTP
{
public interface IRequest
{
	string method { get; }
	string protocol { get; }

	byte[] bytes { get; set; }
	System.Uri uri { get; set; }
	/// <summary>
	/// Two response properties differ only in case; only this lowercase one is settable.
	/// </summary>
	IResponse response { get; set; }
	IResponse Response { get; }
	/// <summary>
	/// Unsigned, so a retry count can never be negative.
	/// </summary>
	uint maximumRetryCount { get; set; }
	bool acceptGzip { get; set; }
	System.Exception exception { get; set; }
	RequestState state { get; set; }
	bool ignoreContentMD5 { get; set; }
	bool ignoreCertificateErrors { get; set; }
	float timeout { get; set; }
	float minBackOffTime { get; set; }
	float maxBackOffTime { get; set; }

	Headers headers { get; }

	bool isFinished	{ get; }
	bool isSuccessful { get; }
	string statusMessage { get; }
	ConnectionState connectionState { get; }
	string responseText { get; }

	void Send();
	void SendAsync();
	void ThenInvoke(System.Action<IRequest, bool> callback);

	// Offline error simulations
	float simulatedRequestLatency
	{
		get;
		set;
	}

	IEnumerable<SimulatedRequestResult> simulatedRequestResults
	{
		get;
		set;
	}
}
}
