using Launch;

public static class ErrorHandler
{
    /// <summary>
    /// True when a download is not a reply of the server's, or the server's header does not say it is okay.
    /// </summary>
    public static bool CheckDownloadError(JSONObject json)
    {
        JSONObject header = json.GetField(Server.HEADER);
        JSONObject status = header == null ? null : header.GetField(Server.status);
        return status == null || status.str != Server.OKAY;
    }
}
