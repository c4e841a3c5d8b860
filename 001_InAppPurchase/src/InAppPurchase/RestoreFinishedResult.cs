/*
 * Four outcomes of a restore request, including nothing to restore.
 */
using UnityEngine;

namespace InAppPurchase
{
	public enum RestoreFinishedResult {
		Failed,
		NothingToRestore,
		Completed,
		Canceled
	}
}
