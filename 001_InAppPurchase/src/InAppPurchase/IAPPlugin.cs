/*
 * Declares the initialization callback, which takes a success flag, and the purchase callback
 * signature. Also defines enums for purchase outcomes and for whether a product is consumable,
 * including an unknown case.
 */
using System;
using UnityEngine;

namespace InAppPurchase
{
    public delegate void InitDelegate(bool success);
	public delegate void PurchaseDelegate(string productId, string transactionId, String transactionIdBase64, string cookie, string token, PurchaseResult result, ValidationResult validationResult);
	
	public enum PurchaseResult {
		Completed,
		Failed,
		Canceled,
		AlreadyOwned,
		ItemUnavailable,
	}

	public enum IsIAPConsumableValue
	{
			Consumable,
			NotConsumable,
			IAPUnknown,
	}	
}
