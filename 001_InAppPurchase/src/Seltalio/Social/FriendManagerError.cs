/*
 * Outcomes of friend operations: none, not authenticated, or network failure.
 */
namespace Seltalio.Social
{
	public enum FriendManagerError
	{
		None,
		NotAuthenticated,
		NetworkError
	}
}
