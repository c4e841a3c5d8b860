/*
 * Declares the callbacks for initialization, product info, purchases, restored items, restore
 * completion and refunds. It also answers the API key and per-product consumability queries, and
 * registers destroy callbacks. Each callback's parameter list matches one of the delegate types
 * declared alongside it. IPurchaseProvider.Init receives an implementation of this interface.
 */
namespace InAppPurchase {
	public interface IInAppManager {
		void InitFinishedCallback(bool success);
		string getInAppAPIKey();
		IsIAPConsumableValue IsProductConsumable(string productID);
		void ProductInfoRequestCallback(bool success, ProductRequestResultInfo[] productInfo);
		void PurchaseRequestCallback(string productId, string transactionId, string transactionIdBase64, string cookie, string token, PurchaseResult result, ValidationResult validationResult);
		void ItemRestoredCallback(string productId, string transactionId, string cookie, string token, ValidationResult validationResult);
		void RestoreRequestFinishedCallback(RestoreFinishedResult result);
		void ItemRefundedCallback(string productid, string transactionid, string cookie, ValidationResult validationResult);
		void AddDestroyCallback(System.Action callback);
	}
}
