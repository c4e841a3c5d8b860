/*
 * Connects the in-app purchase manager to a Java billing bridge on Android. Init names a new
 * GameObject, adds a callback listener wired to this provider's private handlers and leaves its
 * destruction to the manager. It then calls the Java init with the API key and that object's name,
 * and every other call into _bridge needs Init to have run first. Requests go out as static Java
 * calls, with product id lists joined by semicolons. Results come back to the listener as
 * messages, which the handlers parse as JSON and pass to the manager, marked DidNotValidate for
 * purchases, restores and refunds.
 */
using System;
using UnityEngine;
using Seltalio.HTTP.SimpleJSON;

namespace InAppPurchase.Internal {
    public class AndroidPurchaseProvider : IPurchaseProvider {

        /// <summary>
        /// Init both names the callback object with this value and passes it to the Java init, so
        /// the two stay in step.
        /// </summary>
        private const String BRIDGE_DELEGATE_GAMEOBJECT_NAME = "AndroidPurchaseBridge_callback";
        private const String BRIDGE_JAVA_CLASS_NAME = "com.seltalio.inapppurchase.AndroidPurchaseBridge";
        private const String FINISHED_TRANSACTION_ID_PREFIX = "SHOULD_CONSUME_";

        /// <summary>
        /// Splits the list that RestoreFinished receives; SEPARATOR_CHAR joins outgoing id lists
        /// with the same character.
        /// </summary>
        private static readonly char[] SEPARATOR_FOR_STRING_SPLIT = ";".ToCharArray();
        private const String SEPARATOR_CHAR = ";";

        // Google Play billing response codes
        private const int BILLING_RESPONSE_USER_CANCELED = 1;
        private const int BILLING_RESPONSE_ITEM_UNAVAILABLE = 4;
        private const int BILLING_RESPONSE_ITEM_ALREADY_OWNED = 7;
        
        private InitDelegate _initDelegate;
        private PurchaseDelegate _purchaseDelegate;
        private ItemRestoredDelegate _itemRestoredDelegate;
        private ItemRefundedDelegate _itemRefundedDelegate;
        private ProductInfoRequestDelegate _productRequestDelegate;
        private RestorePurchaseFinishedDelegate _restorePurchaseFinishedDelegate;

        private IInAppManager _inAppManager;

        private String _validationServerAppId;
        private String _validationServerAppSecret;

        private String _iapAPIKey;

        private GameObject _callbackGameObject;

        private AndroidJavaClass _bridge;

        public void Init(IInAppManager inAppManager, ValidationMode validation, String validationAppId, String validationAppSecret) {

            _inAppManager = inAppManager;

            _validationServerAppId = validationAppId;
            _validationServerAppSecret = validationAppSecret;

            // The object and its listener are set up before the Java init call below, so a
            // callback sent in answer to init finds its handlers in place.
            _callbackGameObject = new GameObject(BRIDGE_DELEGATE_GAMEOBJECT_NAME);

            var listener = _callbackGameObject.AddComponent<AndroidPurchaseProviderCallbackListener>();

            listener.Setup(
                    this.InitSuccessful
                    , this.InitFailed
                    , this.ProductRequestSuccessful
                    , this.ProductRequestFailed
                    , this.PurchasePurchased
                    , this.PurchaseRestored
                    , this.PurchaseRefunded
                    , this.PurchaseFailed
                    , this.RestoreFinished
                    , this.ConsumeFinished
            );

            // The callback object's lifetime is tied to the manager: it is destroyed through the
            // manager's destroy callbacks.
            _inAppManager.AddDestroyCallback(() => {
                    GameObject.Destroy(_callbackGameObject);
            });

            _iapAPIKey = _inAppManager.getInAppAPIKey();
            _bridge = new AndroidJavaClass(BRIDGE_JAVA_CLASS_NAME);
            _bridge.CallStatic("init", _iapAPIKey, BRIDGE_DELEGATE_GAMEOBJECT_NAME);
        }

        public bool CanMakePurchases() {
            return _bridge.CallStatic<bool>("canMakePurchases");
        }

        public void RequestProductInfo(String[] productIds) {
            Log("RequestProductInfo");
            // Ids are joined with semicolons. For example, the ids a and b go out as a;b.
            _bridge.CallStatic("requestProductInfo", String.Join(SEPARATOR_CHAR, productIds));
        }

        public bool StartPurchase(String productId) {
            return StartPurchase(productId, "");
        }

        public bool StartPurchase(String productId, String cookie) {
            // The bool is whatever the Java call returns; the purchase outcome arrives later
            // through the listener.
            return _bridge.CallStatic<bool>("startPurchase", productId, cookie);
        }

        public bool RestoreNonConsumablePurchases(String[] productIds) {
            return _bridge.CallStatic<bool>("restorePurchases", String.Join(SEPARATOR_CHAR, productIds));
        }

        public void FinishPurchase(String productId, String transactionId) {
            Log("FinishPurchase");
            // Only products that the manager reports as Consumable are consumed. Any other product
            // makes no Java call.
            if (_inAppManager.IsProductConsumable(productId) == IsIAPConsumableValue.Consumable) {
                _bridge.CallStatic("consumePurchase", productId, transactionId);
            }
        }

        private void InitSuccessful() {
            Log("InitSuccessful");
            _inAppManager.InitFinishedCallback(true);
        }

        private void InitFailed() {
            Log("InitFailed");
            _inAppManager.InitFinishedCallback(false);
        }

        private void ProductRequestSuccessful(String message) {
            Log("ProductRequestSuccessful");
            JSONNode products = JSON.Parse(message);
            // The message is a JSON array. One ProductRequestResultInfo is built per element, in
            // the same order, from its productId and price.
            ProductRequestResultInfo[] productInfo = new ProductRequestResultInfo[products.Count];
            for (int i = 0; i < products.Count; i++) {
                productInfo[i] = new ProductRequestResultInfo(products[i]["productId"], products[i]["price"]);
            }
            _inAppManager.ProductInfoRequestCallback(true, productInfo);
        }

        private void ProductRequestFailed() {
            Log("ProductRequestFailed");
            _inAppManager.ProductInfoRequestCallback(false, null);
        }

        private void PurchasePurchased(String message) {
            Log("PurchasePurchased");
            HandlePurchaseEnded(message, InternalPurchaseResult.Completed);
        }

        private void PurchaseRestored(String message) {
            Log("PurchaseRestored");
            HandlePurchaseEnded(message, InternalPurchaseResult.Restored);
        }

        private void PurchaseRefunded(String message) {
            Log("PurchaseRefunded");
            HandlePurchaseEnded(message, InternalPurchaseResult.Refunded);
        }

        private void PurchaseFailed(String message) {
            Log("PurchaseFailed");
            // The responseCode picks the result: 1 gives Canceled, 4 ItemUnavailable, 7
            // AlreadyOwned, and any other code Failed. For example, responseCode 3 reports Failed.
            switch (JSON.Parse(message)["responseCode"].AsInt) {
                case BILLING_RESPONSE_USER_CANCELED: HandlePurchaseEnded(message, InternalPurchaseResult.Canceled); break;
                case BILLING_RESPONSE_ITEM_UNAVAILABLE: HandlePurchaseEnded(message, InternalPurchaseResult.ItemUnavailable); break;
                case BILLING_RESPONSE_ITEM_ALREADY_OWNED: HandlePurchaseEnded(message, InternalPurchaseResult.AlreadyOwned); break;
                default: HandlePurchaseEnded(message, InternalPurchaseResult.Failed); break;
            }
        }

        private void RestoreFinished(String message) {
            Log("RestoreFinished");
            // Empty entries are dropped, so ;; yields no entries and NothingToRestore, while a;b
            // yields two entries and Completed.
            bool nothingRestored = message.Split(SEPARATOR_FOR_STRING_SPLIT, StringSplitOptions.RemoveEmptyEntries).Length == 0;
            _inAppManager.RestoreRequestFinishedCallback(nothingRestored ? RestoreFinishedResult.NothingToRestore : RestoreFinishedResult.Completed);
        }

        private void ConsumeFinished(String transactionId) {
            Log("ConsumeFinished");
        }

        /// <summary>
        /// The transactionId parameter holds the whole purchase JSON, not a bare id, because
        /// HandlePurchaseEnded passes its message in that slot. The cookie and token are read from
        /// that JSON's developerPayload and purchaseToken.
        /// </summary>
        private void ValidateTransaction(String productId, String transactionId, string transactionRecieptBase64, InternalPurchaseResult purchaseResult) {
            Log("ValidateTransaction");
            JSONNode purchase = JSON.Parse(transactionId);
            String cookie = purchase["developerPayload"];
            String token = purchase["purchaseToken"];
            if (purchaseResult == InternalPurchaseResult.Restored) {
                _inAppManager.ItemRestoredCallback(productId, transactionId, cookie, token, ValidationResult.DidNotValidate);
            } else if (purchaseResult == InternalPurchaseResult.Refunded) {
                _inAppManager.ItemRefundedCallback(productId, transactionId, cookie, ValidationResult.DidNotValidate);
            } else {
                // The cast keeps the numeric value, so each InternalPurchaseResult value that
                // reaches it must mean the same thing in PurchaseResult.
                _inAppManager.PurchaseRequestCallback(productId, transactionId, transactionRecieptBase64, cookie, token, (PurchaseResult)purchaseResult, ValidationResult.DidNotValidate);
            }
        }

        private void HandlePurchaseEnded(String message, InternalPurchaseResult internalPurchaseResult) {
            Log("HandlePurchaseEnded");
            // Every path reads productId here, so even failure messages must be JSON that carries
            // that field.
            String productId = JSON.Parse(message)["productId"];
            if (internalPurchaseResult == InternalPurchaseResult.Completed || internalPurchaseResult == InternalPurchaseResult.Restored || internalPurchaseResult == InternalPurchaseResult.Refunded) {
                // The receipt is the message's UTF-8 bytes in Base64; for example, the text {}
                // becomes e30=.
                ValidateTransaction(productId, message, Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(message)), internalPurchaseResult);
            } else {
                // Canceled, unavailable, already-owned and other failures carry only the productId
                // and the result, with no transaction, receipt, cookie or token.
                _inAppManager.PurchaseRequestCallback(productId, null, null, null, null, (PurchaseResult)internalPurchaseResult, ValidationResult.DidNotValidate);
            }
        }

        /// <summary>
        /// Compiled only when ENABLE_ERROR_LOGS is defined; otherwise its calls and their argument
        /// building disappear.
        /// </summary>
        [System.Diagnostics.Conditional("ENABLE_ERROR_LOGS")]
        private static void LogError(String msg, UnityEngine.Object context = null) {
            Debug.LogError("<color=blue>" + "<b>[AndroidPurchaseProvider]</b> " + msg + "</color>", context);
        }

        /// <summary>
        /// Compiled only when ENABLE_WARNING_LOGS is defined.
        /// </summary>
        [System.Diagnostics.Conditional("ENABLE_WARNING_LOGS")]
        private static void LogWarning(String msg, UnityEngine.Object context = null) {
            Debug.LogWarning("<color=blue>" + "<b>[AndroidPurchaseProvider]</b> " + msg + "</color>", context);
        }

        /// <summary>
        /// Every Log call in this class is compiled out unless ENABLE_DEBUG_LOGS is defined.
        /// </summary>
        [System.Diagnostics.Conditional("ENABLE_DEBUG_LOGS")]
        private static void Log(String msg, UnityEngine.Object context = null) {
            Debug.Log("<color=blue>" + "<b>[AndroidPurchaseProvider]</b> " + msg + "</color>", context);
        }

    }
}
