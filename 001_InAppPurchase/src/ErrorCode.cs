/*
 * Identifies a server error by an index, together with the string IDs a dialog uses for its body,
 * header and confirm button. The static instances stand for indices 1 to 7, and RegularFailure is
 * null. The copy constructor copies all four values into a new instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class ErrorCode
{
    public static ErrorCode ChallengeLimitReached = new ErrorCode(1);
    public static ErrorCode UserIsAlreadyConnectedToFacebook = new ErrorCode(2);
    public static ErrorCode FacebookIdAlreadyUsed = new ErrorCode(3);
    public static ErrorCode UserNotFound = new ErrorCode(4);
    public static ErrorCode PurchaseTokenInvalid = new ErrorCode(5);
    public static ErrorCode PurchaseTokenAlreadyUsed = new ErrorCode(6);
    public static ErrorCode ScheduledServerDowntime = new ErrorCode(7);

    public static ErrorCode RegularFailure = null;
    public static List<ErrorCode> errorCodes;


    /// <summary>
    /// The dialog strings default to the generic server-error texts, so the static codes differ
    /// only in errorIndex.
    /// </summary>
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
