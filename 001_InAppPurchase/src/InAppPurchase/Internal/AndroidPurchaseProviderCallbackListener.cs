/*
 * Receives the Java bridge's messages on the Unity side and forwards each one to the matching
 * handler stored by Setup. Each receiver takes one string argument. The init receivers and
 * ProductRequestFailed ignore that string and fire argument-less handlers, while the rest pass it
 * on unchanged. Setup must run before messages arrive, because a handler that is still null is
 * skipped and its message is dropped without error. Each receiver writes an end line to an
 * external log after dispatching, and all but the purchased one also write a start line.
 */
using System;
using UnityEngine;

namespace InAppPurchase.Internal {

    public class AndroidPurchaseProviderCallbackListener : MonoBehaviour {

        private Action _onInitSuccessful;
        private Action _onInitFailed;
        private Action<String> _onProductRequestSuccessful;
        private Action _onProductRequestFailed;
        private Action<String> _onPurchasePurchased; 
        private Action<String> _onPurchaseRestored; 
        private Action<String> _onPurchaseRefunded; 
        private Action<String> _onPurchaseFailed;
        private Action<String> _onRestoreFinished;
        private Action<String> _onConsumeFinished;

        /// <summary>
        /// Replaces all ten handlers at once, so a later call rewires every message, and a null
        /// argument silences the matching message.
        /// </summary>
        public void Setup(
            Action onInitSuccessful
            , Action onInitFailed
            , Action<String> onProductRequestSuccessful
            , Action onProductRequestFailed
            , Action<String> onPurchasePurchased
            , Action<String> onPurchaseRestored
            , Action<String> onPurchaseRefunded
            , Action<String> onPurchaseFailed
            , Action<String> onRestoreFinished
            , Action<String> onConsumeFinished
        ) {
            
            _onInitSuccessful = onInitSuccessful;
            _onInitFailed = onInitFailed;
            _onProductRequestSuccessful = onProductRequestSuccessful;
            _onProductRequestFailed = onProductRequestFailed;
            _onPurchasePurchased = onPurchasePurchased;
            _onPurchaseRestored = onPurchaseRestored;
            _onPurchaseRefunded = onPurchaseRefunded;
            _onPurchaseFailed = onPurchaseFailed;
            _onRestoreFinished = onRestoreFinished;
            _onConsumeFinished = onConsumeFinished;
        }

        /// <summary>
        /// No code here calls these private methods; they are reached by name as Unity messages, so
        /// each name must match what the sender uses.
        /// </summary>
        private void AndroidPurchaseProvider_InitSuccessful(String notUsed) {
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_InitSuccessful");
            // The string argument is unused, because which method is called already tells whether
            // init succeeded.
            FireEmptyEvent(_onInitSuccessful);
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_InitSuccessful END");
        }

        private void AndroidPurchaseProvider_InitFailed(String notUsed) {
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_InitFailed");
            FireEmptyEvent(_onInitFailed);
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_InitFailed END");
        }

        private void AndroidPurchaseProvider_ProductRequestSuccessful(String message) {
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_ProductRequestSuccessful");
            // The raw JSON product list is passed on unchanged; the provider's handler parses it.
            FireEventWithMessage(_onProductRequestSuccessful, message);
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_ProductRequestSuccessful END");
        }

        private void AndroidPurchaseProvider_ProductRequestFailed(String notUsed) {
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_ProductRequestFailed");
            FireEmptyEvent(_onProductRequestFailed);
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_ProductRequestFailed END");
        }

        private void AndroidPurchaseProvider_PurchasePurchased(String message) {
            
            // Passes the purchase JSON on unchanged; only the end line is logged here.
            FireEventWithMessage(_onPurchasePurchased, message);
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_PurchasePurchased END");
        }

        private void AndroidPurchaseProvider_PurchaseRestored(String message) {
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_PurchasePurchased");
            FireEventWithMessage(_onPurchaseRestored, message);
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_PurchasePurchased END");
        }

        private void AndroidPurchaseProvider_PurchaseRefunded(String message) {
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_PurchaseRefunded");
            FireEventWithMessage(_onPurchaseRefunded, message);
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_PurchaseRefunded END");
        }

        private void AndroidPurchaseProvider_PurchaseFailed(String message) {
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_PurchaseFailed");
            // The message still carries responseCode, which the provider's handler uses to choose
            // the kind of failure.
            FireEventWithMessage(_onPurchaseFailed, message);
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_PurchaseFailed END");
        }

        private void AndroidPurchaseProvider_RestoreFinished(String message) {
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_RestoreFinished");
            // The semicolon-separated list is passed on unchanged, and the provider counts its
            // entries.
            FireEventWithMessage(_onRestoreFinished, message);
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_RestoreFinished END");
        }

        private void AndroidPurchaseProvider_ConsumeFinished(String message) {
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_ConsumeFinished");
            // The provider's handler receives this message as a transaction id.
            FireEventWithMessage(_onConsumeFinished, message);
            UnityEngine.WP8.ExternalLog.Log("AndroidPurchaseProviderCallbackListener AndroidPurchaseProvider_ConsumeFinished END");
        }

        /// <summary>
        /// A null handler means Setup was not run or was given null, and the message is then
        /// dropped.
        /// </summary>
        private void FireEventWithMessage(Action<String> handler, String message) {
            if ( handler != null ) {
                handler.Invoke(message);
            }
        }

        /// <summary>
        /// The first log line is written on every call. The second, with the same text, is written
        /// only after a non-null handler has run, so a pair of lines in the log marks a handler
        /// that fired.
        /// </summary>
        private void FireEmptyEvent(Action handler) {
            UnityEngine.WP8.ExternalLog.Log("FireEmptyEvent handler != null");
            if ( handler != null ) {

                handler();
                UnityEngine.WP8.ExternalLog.Log("FireEmptyEvent handler != null");
            }
        }

    }
}
