namespace Launch
{
    /// <summary>
    /// The keys and status values of the game server's reply header.
    /// </summary>
    public static class Server
    {
        public const string HEADER = "header";
        public const string status = "status";
        public const string HTTP_STATUS = "http_status";
        public const string ERROR = "error";

        public const string OKAY = "ok";
        public const string FLAGGED = "flagged";
        public const string REJECTED = "rejected";
        public const string FAILED = "failed";
        public const string DEBUGERROR = "debug_error";

        public const string DEFAULT_ERROR_MESSAGE = "The server answered with an error";
    }
}
