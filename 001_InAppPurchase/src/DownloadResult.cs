using System.Collections.Generic;

public class DownloadResult
{
    public static DownloadResult Success = null;
    public static DownloadResult TimedOut = new DownloadResult(StringID.CONNECTION_TIMED_OUTMESSAGE, StringID.CONNECTION_TIMED_OUTHEADER);
    public static DownloadResult Failure = new DownloadResult(StringID.DOWNLOADFAILED_MESSAGE, StringID.DOWNLOADFAILED_HEADER);
    public static DownloadResult UpdateTheApp = new DownloadResult(StringID.UPDATE_THE_APP_BODY, StringID.UPDATE_THE_APP_HEADER, StringID.UPDATE);
    public static DownloadResult ServerRunningOldVerion = new DownloadResult(StringID.SERVER_RUNNING_OLD_VERSION, StringID.CONNECTION_FAILED_HEADER);
    public static DownloadResult ServerBusy = new DownloadResult(StringID.SERVER_BUSY, StringID.SERVER_BUSY_HEADER);

    public static List<DownloadResult> results;

    public ErrorCode errorCode;

    public string message;
    public int httpStatus;

    private DownloadResult(StringID stringIdBody, StringID stringIdHeader, StringID stringIdConfirm = StringID.SERVER_RETRY)
    {
        this.stringIdBody = stringIdBody;
        this.stringIdHeader = stringIdHeader;
        this.stringIdConfirm = stringIdConfirm;
    }

    public DownloadResult(DownloadResult result)
    {
        this.stringIdBody = result.stringIdBody;
        this.stringIdHeader = result.stringIdHeader;
        this.stringIdConfirm = result.stringIdConfirm;
        this.errorCode = result.errorCode == null ? null : new ErrorCode(result.errorCode);
    }

    public StringID stringIdBody { get; private set; }
    public StringID stringIdHeader { get; private set; }
    public StringID stringIdConfirm { get; private set; }
}
