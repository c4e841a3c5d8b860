namespace Seltalio.Plugins.Facebook
{
	/// <summary>
	/// Values start at 2 and rise with severity; none is zero, so the default is unnamed.
	/// </summary>
	public enum FacebookLogLevel
	{
		/// <summary>
		/// Indicates detailed information should be logged.
		/// </summary>
		VERBOSE		= 2,
		/// <summary>
		/// Indicates that messages should be logged for debugging purposes.
		/// </summary>
		DEBUG		= 3,
		/// <summary>
		/// Indicates that information should be logged.
		/// </summary>
		INFO		= 4,
		/// <summary>
		/// Indicates that warnings should be logged.
		/// </summary>
		WARN		= 5,
		/// <summary>
		/// Indicates that erros should be logged.
		/// </summary>
		ERROR		= 6,
		/// <summary>
		/// Indicates that an assert has failed.
		/// </summary>
		ASSERT		= 7
	}
}
