namespace Seltalio.Plugins.Facebook
{
	/// <summary>
	/// NONE comes first, so an unset FacebookLoginType field defaults to NONE.
	/// </summary>
	public enum FacebookLoginType
	{
		/// <summary>
		/// Do nothing
		/// </summary>
		NONE,
		/// <summary>
		/// Native iOS login
		/// </summary>
		SYSTEM_ACCOUNT,
		/// <summary>
		/// Native Facebook app
		/// </summary>
		NATIVE_APP,
		/// <summary>
		/// Generic iOS browser
		/// </summary>
		SAFARI,
		/// <summary>
		/// Web view - do not use unless it is not accepted to just start safari
		/// </summary>
		WEB_VIEW,
		/// <summary>
		/// Test user
		/// </summary>
		TEST_USER,
	}
}
