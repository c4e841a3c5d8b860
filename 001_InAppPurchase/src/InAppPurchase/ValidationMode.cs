/*
 * Selects whether purchases are validated; it is passed to IPurchaseProvider.Init.
 */
namespace InAppPurchase {
	public enum ValidationMode {
		DontValidate,
		Validate
	}
}
