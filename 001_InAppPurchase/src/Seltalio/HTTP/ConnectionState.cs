/*
 * The states that a connection of the HTTP library can report.
 */
namespace Seltalio.HTTP
{
public enum ConnectionState
{
	Unknown,
	Connecting,
	Completed,
	Cached,
	Error,
	Disposed
}
}
