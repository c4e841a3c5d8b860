/*
 * Describes the outcome of a server download. Shared static instances name the standard failure
 * kinds, and each carries string IDs for a dialog's body, header and confirm button. Success is
 * null, so a null reference means success and callers compare by reference. The copy constructor
 * clones a shared failure so that errorCode, message or httpStatus can be set for one request
 * without changing the shared instance. The parsing constructor instead fills a validation reply
 * from JSON text.
 */
using System.Collections.Generic;

public class DownloadResult
{
    public static DownloadResult Success = null;
    public static DownloadResult TimedOut = new DownloadResult(StringID.SERVER_TIMEOUT, StringID.SERVER_TIMEOUT_HEADER);
    public static DownloadResult Failure = new DownloadResult(StringID.DOWNLOADFAILED_MESSAGE, StringID.DOWNLOADFAILED_HEADER);
    public static DownloadResult UpdateTheApp = new DownloadResult(StringID.SERVER_UPDATE_APP, StringID.SERVER_UPDATE_APP_HEADER, StringID.SERVER_UPDATE_APP_BUTTON);
    public static DownloadResult ServerRunningOldVerion = new DownloadResult(StringID.SERVER_RUNNING_OLD_VERION, StringID.CONNECTION_FAILED_HEADER);
    public static DownloadResult ServerBusy = new DownloadResult(StringID.SERVER_ERROR_BUSY, StringID.SERVER_ERROR_BUSY_HEADER);

    public static List<DownloadResult> results;

    public ErrorCode errorCode;

    public string message;
    public int httpStatus;

    // A validation reply: its code (0 is success; -1 when there is no reply), the time it grants and what went wrong
    public int result = -1;
    public ResultData data = new ResultData();
    public string classification;
    public string name;

    [System.Serializable]
    public class ResultData
    {
        public int day;
        public int hour;
        public int minute;
        public int second;
    }

    /// <summary>
    /// Private, so only the shared failure kinds above are built this way; the confirm button
    /// defaults to SERVER_RETRY, as for every kind except UpdateTheApp.
    /// </summary>
    private DownloadResult(StringID stringIdBody, StringID stringIdHeader, StringID stringIdConfirm = StringID.SERVER_RETRY)
    {
        this.stringIdBody = stringIdBody;
        this.stringIdHeader = stringIdHeader;
        this.stringIdConfirm = stringIdConfirm;
    }

    public DownloadResult(string text, Headers headers, int result, bool fromCache, ReceiptData receipt)
    {
        // A null text skips parsing, which leaves classification, name, message and the data
        // fields at their defaults, while result and receipt are still stored.
        Seltalio.HTTP.SimpleJSON.JSONNode reply = text == null ? null : Seltalio.HTTP.SimpleJSON.JSON.Parse(text);
        if (reply != null)
        {
            this.classification = reply["classification"];
            this.name = reply["name"];
            this.message = reply["message"];
            this.data.day = reply["data"]["day"].AsInt;
            this.data.hour = reply["data"]["hour"].AsInt;
            this.data.minute = reply["data"]["minute"].AsInt;
            this.data.second = reply["data"]["second"].AsInt;
        }
        this.result = result;
        this.receipt = receipt;
    }

    public DownloadResult(DownloadResult result)
    {
        this.stringIdBody = result.stringIdBody;
        this.stringIdHeader = result.stringIdHeader;
        this.stringIdConfirm = result.stringIdConfirm;
        // The error code is cloned rather than shared, so changing the copy's code leaves the
        // source alone; message and httpStatus are not copied and start at their defaults.
        this.errorCode = result.errorCode == null ? null : new ErrorCode(result.errorCode);
    }

    public StringID stringIdBody { get; private set; }
    public StringID stringIdHeader { get; private set; }
    public StringID stringIdConfirm { get; private set; }
    public ReceiptData receipt { get; private set; }
}
