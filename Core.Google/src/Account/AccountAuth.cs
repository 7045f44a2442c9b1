namespace Core.Google.Account
{
    /// <summary>
    /// A signed-in Google account, as the sign-in hands it to AccountContainer.
    /// </summary>
    public class AccountAuth
    {
        public AccountInfo AccountInfo { get; set; }
    }

    /// <summary>
    /// What requests for the account need: its OAuth access token, sent as a bearer token.
    /// </summary>
    public class AccountInfo
    {
        public string AccessToken { get; set; }
    }
}
