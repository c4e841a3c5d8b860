/*
 * Restore callback signature, matching IInAppManager.ItemRestoredCallback parameter for parameter.
 */
using UnityEngine;

namespace InAppPurchase
{
	public delegate void ItemRestoredDelegate(string productId, string transactionId, string cookie, string token, ValidationResult validationResult);
}
