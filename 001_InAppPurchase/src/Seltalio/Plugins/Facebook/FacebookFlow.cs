namespace Seltalio.Plugins.Facebook
{
/// <summary>
/// Implicit values run from CanNothing = 0 to IsOpen = 4, so inserting a member renumbers those
/// after it.
/// </summary>
public enum FacebookFlow
{
	// Default value.
	CanNothing,

	// If the app was authenticated with an access token in the past,
	// it can open a session or create one but not request the user for authentication.
	CanCreate,
	// After a success login, CanOpenAlreadyAuthenticated must be set.
	// Lets the app know that a session can be open without prompting the user for creds.
	CanOpenAlreadyAuthenticated,
	// Usual case: you need to use the session. And each time you need one, the Native side will try
	// to use a cached one, if its not available, assume it is a first use and the Native side will
	// open one, thus prompting the user to actually authenticate the app.
	CanOpenAndAuthenticate,

	// Returned by the login operation, confirming to the Unity side a session was successfuly open
	// and is ready to use.
	IsOpen
}
}
