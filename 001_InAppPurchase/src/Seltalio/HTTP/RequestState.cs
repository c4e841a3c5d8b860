namespace Seltalio.HTTP
{
/// <summary>
/// Six request states, used by IRequest.state, from Waiting through Error.
/// </summary>
public enum RequestState
{
	Waiting,
	Reading,
	Done,
	Canceled,
	TimedOut,
	Error
}
}
