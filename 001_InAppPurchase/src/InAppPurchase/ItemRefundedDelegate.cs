/*
 * Refund callback signature; it matches IInAppManager.ItemRefundedCallback and carries no token.
 */
using UnityEngine;

namespace InAppPurchase
{
	public delegate void ItemRefundedDelegate(string productId, string transactionId, string cookie, ValidationResult validationResult);
}
