/*
 * Turns raw server replies into DownloadResult values and sends failures to dialogs.
 * ThenMakeTheHttpAdapterRequest attaches a handler to a request. When the handler runs, it maps
 * the connection state, the JSON header status and any server error code to a result, applies the
 * debug overrides and records the server timestamp on success. It then passes the response text,
 * which may have been replaced, and the result to the callback. DownloadResultHandler consumes
 * such a result: null runs the success action, and anything else opens a retry, error or purchase
 * dialog and then runs the cleanup action.
 */
using Seltalio.HTTP;
using Seltalio.HTTP.SimpleJSON;
using Launch;
using System.Linq;
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public static class HttpAdapter
{
    /// <summary>
    /// When this is non-null, it is written into the errorCode of every non-success result just
    /// before the callback.
    /// </summary>
    public static ErrorCode debugErrorCode;
    /// <summary>
    /// When this is not Success (null), it replaces every non-success result outright, after the
    /// debugErrorCode override.
    /// </summary>
    public static DownloadResult debugResult = DownloadResult.Success;


    /// <summary>
    /// A null result, or ignorerefailure set to true, runs only the success action, so
    /// ignorerefailure treats any failure as a success.
    /// </summary>
    public static void DownloadResultHandler(DownloadResult result, System.Action success, System.Action retry, System.Action cleanUpError = null, bool ignorerefailure = false)
    {
        MonoBehaviour.print(result);
        if (result != DownloadResult.Success && !ignorerefailure)
        {
            DialogManager dialogManager = UIController.instance.dialogManager;

            bool hasCleanup = cleanUpError != null;
            // Failure's errorCode is never set and so is null, which makes this true exactly when
            // some code was assigned. For example, ChallengeLimitReached or new ErrorCode(0) give
            // true, while RegularFailure, which is null, gives false.
            bool hasErrorCode = result.errorCode != DownloadResult.Failure.errorCode;

            if (hasErrorCode)
            {
                // Matched by reference against the shared instance. Only scheduled downtime
                // receives the retry action; other codes open an error dialog that shows their
                // index.
                if (result.errorCode == ErrorCode.ScheduledServerDowntime)
                {
                    DialogManager.ShowRetryDialog(result.stringIdHeader, result.stringIdBody, result.stringIdConfirm, retry);
                }
                else
                {
                    dialogManager.ShowErrorDialog(result.stringIdHeader, result.stringIdBody, result.errorCode.errorIndex);
                }
            }
            else
            {
                // Timeouts, RegularFailure, UpdateTheApp and ServerRunningOldVerion all land here,
                // because their errorCode is null.
                dialogManager.ShowIAPDialog(retry, result.stringIdHeader, result.stringIdBody, result.stringIdConfirm);
            }

            if (hasCleanup)
            {
                // Cleanup runs after the dialog call, on every failure path.
                cleanUpError();
            }
        }
        else
        {
            success();
        }
    }

    public static void ThenMakeTheHttpAdapterRequest(this Seltalio.HTTP.IRequest request, System.Action<string, DownloadResult> callback)
    {
        // A null request reports Failure at once, and no handler is attached.
        if (request == null)
        {
            callback(null, DownloadResult.Failure);
            return;
        }

        System.Action<IRequest, bool> completed = (IRequest _request, bool _isFromCache) =>
        {
            ConnectionState state = _request.connectionState;
            string jsonstring = _request.responseText;

            // Starts from a fresh copy, so later edits to this result never change the shared
            // Failure instance.
            DownloadResult result = new DownloadResult(DownloadResult.Failure);

            // A request that is still connecting, or in an unknown state, when the handler fires
            // counts as a timeout, and whatever text arrived is passed along.
            if (state == ConnectionState.Connecting || state == ConnectionState.Unknown)
            {
                result = DownloadResult.TimedOut;
                callback(jsonstring, result);
                return;
            }

            // A disposed request returns without calling the callback, so the caller receives
            // nothing.
            if (state == ConnectionState.Disposed)
            {
                Debug.LogError("Httpadapter trying to download with disposed state. Cancel Application.");
                return;
            }

            if (state == ConnectionState.Error)
            {
                result = new DownloadResult(DownloadResult.Failure);
            }

            // Completed or Cached sets the result to Success (null), but the body checks below can
            // still turn it into a failure.
            if (state == ConnectionState.Completed || state == ConnectionState.Cached)
            {
                result = DownloadResult.Success;
            }

            if (jsonstring == null)
            {
                result = new DownloadResult(DownloadResult.Failure);
                result.errorCode = ErrorCode.RegularFailure;
                error("No response from server or something");
                callback(jsonstring, result);
                return;
            }

            // The literal text null returns the shared Failure instance itself rather than a copy.
            if (jsonstring == "null")
            {
                result = DownloadResult.Failure;
                error("Response is 'null'");
                callback(jsonstring, result);
                return;
            }

            var node = JSON.Parse(jsonstring);
            if (node == null)
            {
                result = new DownloadResult(DownloadResult.Failure);
                result.errorCode = ErrorCode.RegularFailure;
                error("Node is null, jsonstring: " + jsonstring);
                callback(jsonstring, result);
                return;
            }

            // Every reply must carry the Server.HEADER object, because its status and error data
            // drive everything below.
            if (node[Server.HEADER].IsNull)
            {
                result = new DownloadResult(DownloadResult.Failure);
                result.errorCode = ErrorCode.RegularFailure;
                error("Node[\"" + Server.HEADER + "\"] is null, jsonstring: " + jsonstring);
                callback(jsonstring, result);
                return;
            }

            string status = node[Server.HEADER][Server.status];
            // A zero value, which includes an absent field read through AsInt, is treated as 200.
            // Any other value, such as 403, is kept as it is.
            int httpStatus = node[Server.HEADER][Server.HTTP_STATUS].AsInt == 0 ? 200 : node[Server.HEADER][Server.HTTP_STATUS].AsInt;
            // Skipped on success, because Success is null and has no fields to set.
            if (result != DownloadResult.Success)
            {
                result.httpStatus = httpStatus;
            }

            switch (status)
            {
                case Server.OKAY:   //everything okay
                    // Besides succeeding, an OKAY reply starts the loading-screen fade and hides
                    // the retry dialog.
                    UIController.instance.ShowLoadingScreenFade(UIController.Loader.Initiate);
                    UIController.instance.dialogManager.retryDialog.gameObject.SetActive(false);
                    result = DownloadResult.Success;
                    break;

                case Server.DEBUGERROR:
                    result = new DownloadResult(DownloadResult.Failure);
                    break;

                case Server.FLAGGED:
                    // Counts as success, but the callback receives
                    // HttpAdapterDownloadData.hackerString in place of the server's text.
                    jsonstring = HttpAdapterDownloadData.hackerString;
                    result = DownloadResult.Success;
                    break;

                case Server.REJECTED:   //general error case
                    // The whole response text becomes the result's message.
                    result = new DownloadResult(DownloadResult.Failure)
                    {
                        message = jsonstring
                    };
                    break;

                case Server.FAILED:   //the request had a problem
                    result = new DownloadResult(DownloadResult.Failure);
                    // An index-0 code makes hasErrorCode true in DownloadResultHandler, so an
                    // error dialog showing index 0 opens instead of the purchase dialog.
                    result.errorCode = new ErrorCode(0);
                    break;

                case Server.ERROR:
                    {
                        JSONNode errorNode = node[Server.HEADER][Server.ERROR];
                        int errorId = errorNode["id"].AsInt;
                        send(String.Format("Server.ERROR status with error: {0} {1}", errorId, errorNode["message"]));

                        // If we got error from server we handle it here.
                        if (errorId < 0)
                        {
                            result = new DownloadResult(DownloadResult.Failure);
                            // Code values outside 1 to 7 keep this index-0 code after the warning
                            // below.
                            result.errorCode = new ErrorCode(0);

                            int serverErrorCode = errorNode["code"].AsInt;
                            switch (serverErrorCode)
                            {
                                case 1:
                                    // The shared static instance is assigned rather than a copy,
                                    // so DownloadResultHandler can match it by reference.
                                    result.errorCode = ErrorCode.ChallengeLimitReached;
                                    break;

                                case 2:
                                    result.errorCode = ErrorCode.UserIsAlreadyConnectedToFacebook;
                                    break;

                                case 3:
                                    result.errorCode = ErrorCode.FacebookIdAlreadyUsed;
                                    break;

                                case 4:
                                    result.errorCode = ErrorCode.UserNotFound;
                                    break;

                                case 5:
                                    result.errorCode = ErrorCode.PurchaseTokenInvalid;
                                    break;
                                case 6:
                                    result.errorCode = ErrorCode.PurchaseTokenAlreadyUsed;
                                    break;
                                case 7:
                                    result.errorCode = ErrorCode.ScheduledServerDowntime;
                                    break;
                                default:
                                    Debug.LogWarning(String.Format("Could not find a custom error with serverErrorcode = {0}, error code was positive. Aborting", serverErrorCode));
                                    break;
                            }

                            Debug.LogWarning("result.errorcode: " + result.errorCode.errorIndex);
                        }
                        else
                        {
                            // A non-negative id falls back on the http status. For example, id 0
                            // with status 401 gives UpdateTheApp, and that result opens a dialog
                            // with its own confirm button.
                            if (httpStatus == 400)
                            {
                                result = DownloadResult.ServerRunningOldVerion;
                            }
                            else if (httpStatus == 401 || httpStatus == 403)
                            {
                                result = DownloadResult.UpdateTheApp;
                            }
                            else
                            {
                                result = new DownloadResult(DownloadResult.Failure)
                                {
                                    message = string.Format("status:{0} error message:{1} http inside call:{2}", errorNode["id"], errorNode["message"], errorNode["http_status"])
                                };
                            }
                        }

                        break;
                    }


                default:
                    result = new DownloadResult(DownloadResult.Failure);
                    result.errorCode = ErrorCode.RegularFailure;
                    break;
            }

            // The debug overrides apply only to failures, and a non-null debugResult wins over
            // both the mapped result and debugErrorCode.
            if (result != DownloadResult.Success && debugErrorCode != null)
            {
                result.errorCode = debugErrorCode;
            }

            if (result != DownloadResult.Success && debugResult != DownloadResult.Success)
            {
                result = debugResult;
            }

            // Export server timestamp to global time
            if (status == Server.OKAY && node[Server.HEADER].ContainsKey("timestamp")) {
                // The timestamp is read as an int, and only OKAY replies that carry the key update
                // GlobalTimer.
                int serverTime = node[Server.HEADER]["timestamp"].AsInt;
                GlobalTimer.timeFromServer = TimeUtil.FromEpoch(serverTime);
            }

            callback(jsonstring, result);
        };
        // The callback is reached only through the completed handler passed here.
        request.ThenInvoke(completed);


        return;
    }

    /// <summary>
    /// Compiled only when UNITY_EDITOR is defined. In other builds, the calls to send disappear
    /// along with the String.Format work in their arguments.
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    private static void send(string data)
    {
        NetworkTracker.SendStatus(data, Server.DEFAULT_ERROR_MESSAGE);
    }

    /// <summary>
    /// Compiled out in the same way outside the editor, so the error texts built at the call sites
    /// cost nothing in builds.
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    private static void error(string data)
    {
        NetworkTracker.SendWebError(data);
    }

}
