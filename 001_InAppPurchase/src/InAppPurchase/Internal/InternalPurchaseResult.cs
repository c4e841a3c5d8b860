using UnityEngine;

namespace InAppPurchase.Internal
{
	/// <summary>
	/// Extends PurchaseResult's five outcomes, in the same order, with Restored and Refunded.
	/// </summary>
	public enum InternalPurchaseResult {
		Completed,
		Failed,
		Canceled,
		AlreadyOwned,
		ItemUnavailable,
		Restored,
		Refunded
	}
}
