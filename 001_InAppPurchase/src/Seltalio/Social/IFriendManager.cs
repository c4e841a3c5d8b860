/*
 * Declares the social-layer contract. IUser describes a person by id, name, portrait, gender,
 * install flag and whether it is the local user. IFriendManager is disposable and exposes the
 * local user and friends, a lifecycle state with an error, and portrait downloads that report
 * through a completion callback. Both event-args classes carry no data.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Seltalio.Social
{
	public enum Gender
	{
		Undetermined,
		Male,
		Female
	}

	/// <summary>
	/// Represents a user.
	/// </summary>
	public interface IUser
	{
		string id      { get; }
		string name    { get; }
		Texture2D portrait { get; }
		Gender gender  { get; }
		bool installed { get; }
		bool isLocalUser { get; }
	}
	
	public enum FriendManagerState
	{
		Uninitialized,
		Error,
		AuthenticationError,
		NotConnected,
		Refreshing,
		Ready,
	}

	public class FriendManagerUserChangedEventArgs : EventArgs {}
	public class FriendManagerStateChangedEventArgs : EventArgs {}

	/// <summary>
	/// Provides friend information about the currently logged in web service user.
	/// </summary>
	public interface IFriendManager : IDisposable
	{
		FriendManagerState state { get; }

		FriendManagerError error { get; }

		string name { get; }
		IUser localUser { get; }
		IEnumerable<IUser> friends { get; }
		int friendCount { get; }

		bool downloadingPaused { get; set; }
		bool isDownloadingPortraits { get; }

		bool IsUserOfThisType (IUser user);

		/// <summary>
		/// Returns a bool besides the callback, and the handler receives the user together with the
		/// texture.
		/// </summary>
		bool DownloadPortrait (IUser user, int pixelWidth, int pixelHeight, Action<IUser, Texture2D> completedHandler);

		void RefreshPortraits (IEnumerable<IUser> users);

		void Refresh ();
	}
}
