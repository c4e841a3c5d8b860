using System;
using UnityEngine;
using Seltalio.HTTP.SimpleJSON;

namespace InAppPurchase.Internal {
    public class AndroidPurchaseProvider : IPurchaseProvider {

        private const String BRIDGE_DELEGATE_GAMEOBJECT_NAME = "AndroidPurchaseBridge_callback";
        private const String FINISHED_TRANSACTION_ID_PREFIX = "SHOULD_CONSUME_";

        private static readonly char[] SEPARATOR_FOR_STRING_SPLIT = ";".ToCharArray();
        private const String SEPARATOR_CHAR = ";";
        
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

        public void Init(IInAppManager inAppManager, ValidationMode validation, String validationAppId, String validationAppSecret) {

            _inAppManager = inAppManager;

            _validationServerAppId = validationAppId;
            _validationServerAppSecret = validationAppSecret;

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

            _inAppManager.AddDestroyCallback(() => {
                    GameObject.Destroy(_callbackGameObject);
            });
        }

        public void RequestProductInfo(String[] productIds) {
            Log("RequestProductInfo");
        }

        public void FinishPurchase(String productId, String transactionId) {
            Log("FinishPurchase");
        }

        private void InitSuccessful() {
            Log("InitSuccessful");
        }

        private void InitFailed() {
            Log("InitFailed");
        }

        private void ProductRequestSuccessful(String message) {
            Log("ProductRequestSuccessful");
        }

        private void ProductRequestFailed() {
            Log("ProductRequestFailed");
        }

        private void PurchasePurchased(String message) {
            Log("PurchasePurchased");
        }

        private void PurchaseRestored(String message) {
            Log("PurchaseRestored");
        }

        private void PurchaseRefunded(String message) {
            Log("PurchaseRefunded");
        }

        private void PurchaseFailed(String message) {
            Log("PurchaseFailed");
        }

        private void RestoreFinished(String message) {
            Log("RestoreFinished");
        }

        private void ConsumeFinished(String transactionId) {
            Log("ConsumeFinished");
        }

        private void ValidateTransaction(String productId, String transactionId, string transactionRecieptBase64, InternalPurchaseResult purchaseResult) {
            Log("ValidateTransaction");
        }

        private void HandlePurchaseEnded(String message, InternalPurchaseResult internalPurchaseResult) {
            Log("HandlePurchaseEnded");
        }

        [System.Diagnostics.Conditional("ENABLE_ERROR_LOGS")]
        private static void LogError(String msg, UnityEngine.Object context = null) {
            Debug.LogError("<color=blue>" + "<b>[AndroidPurchaseProvider]</b> " + msg + "</color>", context);
        }

        [System.Diagnostics.Conditional("ENABLE_WARNING_LOGS")]
        private static void LogWarning(String msg, UnityEngine.Object context = null) {
            Debug.LogWarning("<color=blue>" + "<b>[AndroidPurchaseProvider]</b> " + msg + "</color>", context);
        }

        [System.Diagnostics.Conditional("ENABLE_DEBUG_LOGS")]
        private static void Log(String msg, UnityEngine.Object context = null) {
            Debug.Log("<color=blue>" + "<b>[AndroidPurchaseProvider]</b> " + msg + "</color>", context);
        }

    }
}
