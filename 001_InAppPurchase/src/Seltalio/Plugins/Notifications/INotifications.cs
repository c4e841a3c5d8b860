/*
 * Declares the contract for a remote-notification service. INotification exposes alert, badge and
 * sound, plus keyed access to any other payload field. INotifications holds received notifications
 * as an indexable, enumerable collection and raises notificationReceived. It registers and
 * unregisters the device through completion callbacks and exposes the current and old registration
 * ids and error state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Seltalio.Plugins.Notifications
{
	public interface INotification
	{
		string alert { get; }
		int    badge { get; }
		string sound { get; }

		object this[string key] { get; }
	}

	public delegate void RegisterForRemoteNotificationsCompletedHandler(string registrationId);
	public delegate void UnregisterForRemoteNotificationsCompletedHandler(bool success);

	public interface INotifications : IEnumerable<INotification>
	{
		event System.Action notificationReceived;

		int count { get; }

		INotification this[int index] { get; }

		string registrationId { get; }
		string oldRegistrationId { get; }
		string errorMessage { get; }
		bool   isErrorUserRecoverable { get; }

		/// <summary>
		/// The bool result is separate from onComplete, whose handler type takes the registration
		/// id as a string.
		/// </summary>
		bool RegisterForRemoteNotifications(RegisterForRemoteNotificationsCompletedHandler onComplete);
		bool UnregisterForRemoteNotifications(UnregisterForRemoteNotificationsCompletedHandler onComplete);

		void HandleUserRecoverableError();

		void ClearNotifications();
	}
}
