/*
 * Callback taking a RestoreFinishedResult, shaped like
 * IInAppManager.RestoreRequestFinishedCallback.
 */
using UnityEngine;

namespace InAppPurchase {
	public delegate void RestorePurchaseFinishedDelegate(RestoreFinishedResult result);
}
