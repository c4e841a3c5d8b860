using System.Collections.Generic;
using UnityEngine;

public class ErrorCode
{
    public static ErrorCode ChallengeLimitReached;
    public static ErrorCode UserIsAlreadyConnectedToFacebook;
    public static ErrorCode FacebookIdAlreadyUsed;
    public static ErrorCode UserNotFound;
    public static ErrorCode PurchaseTokenInvalid;
    public static ErrorCode PurchaseTokenAlreadyUsed;
    public static ErrorCode ScheduledServerDowntime;

    public static ErrorCode RegularFailure = null;
    public static List<ErrorCode> errorCodes;


    public ErrorCode(int errorIndex
     , StringID stringIdBody = StringID.SERVER_ERROR_OCCURED
     , StringID stringIdHeader = StringID.SERVER_ERROR_OCCURED_HEADER
     , StringID stringIdConfirm = StringID.SERVER_RETRY)
    {
        this.stringIdBody = stringIdBody;
        this.stringIdHeader = stringIdHeader;
        this.stringIdConfirm = stringIdConfirm;
        this.errorIndex = errorIndex;
    }

    public ErrorCode(ErrorCode errorCode)
    {
        this.stringIdBody = errorCode.stringIdBody;
        this.stringIdHeader = errorCode.stringIdHeader;
        this.stringIdConfirm = errorCode.stringIdConfirm;
        this.errorIndex = errorCode.errorIndex;
    }

    public StringID stringIdBody { get; private set; }
    public StringID stringIdHeader { get; private set; }
    public StringID stringIdConfirm { get; private set; }
    public int errorIndex { get; private set; }
}
