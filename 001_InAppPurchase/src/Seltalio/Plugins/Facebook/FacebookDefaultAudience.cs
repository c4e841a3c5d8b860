namespace Seltalio.Plugins.Facebook
{
	/// <summary>
	/// Four default audience levels, from none through only me to everyone.
	/// </summary>
	public enum FacebookDefaultAudience
	{
		NONE,
		ONLY_ME,
		FRIENDS,
		EVERYONE
	}
}
