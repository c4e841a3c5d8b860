/// <summary>
/// The player's social accounts; the account manager holds the player's coins and medals.
/// </summary>
public class SmartSocialManager
{
    public class AccountManager
    {
        public int coins { get; set; }
        public int medals { get; set; }
    }

    static SmartSocialManager _instance;
    readonly AccountManager _accountManager = new AccountManager();

    public static SmartSocialManager Instance
    {
        get { return _instance ?? (_instance = new SmartSocialManager()); }
    }

    public AccountManager GetAccountManager()
    {
        return _accountManager;
    }
}
