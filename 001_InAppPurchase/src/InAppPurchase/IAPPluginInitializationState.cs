using UnityEngine;

namespace InAppPurchase
{
	/// <summary>
	/// NotInitialized is zero, so a fresh field starts as not initialized.
	/// </summary>
	public enum IAPPluginInitializationState
	{
		/// <summary>
		/// Not initialized yet.
		/// </summary>
		NotInitialized,
		/// <summary>
		/// Initialization in progress.
		/// </summary>
		Initializing,
		/// <summary>
		/// Initialized successfully.
		/// </summary>
		InitializedSuccessfully
	}
}
