/// <summary>
/// What a flagged player gets instead of the server's reply.
/// </summary>
public static class HttpAdapterDownloadData
{
    /// <summary>
    /// Always "{}", an empty JSON object, so parsing it yields no fields.
    /// </summary>
    public static string hackerString
    {
        get { return "{}"; }
    }
}
