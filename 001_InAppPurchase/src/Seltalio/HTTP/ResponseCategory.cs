namespace Seltalio.HTTP
{
/// <summary>
/// Each value is the status code's hundreds digit, e.g. 404 / 100 = 4, ClientError.
/// </summary>
public enum ResponseCategory
{
	Unknown			= 0,
	Informational	= 1,	// 1xx
	Successful		= 2,	// 2xx
	Redirection		= 3,	// 3xx
	ClientError		= 4,	// 4xx
	ServerError		= 5		// 5xx
}
}
