using System.Threading.Tasks;
using Core.Google.Account;

namespace calriVio.Core.GoogleManage.Models
{
    /// <summary>
    /// The authorization of a signed-in Google account; every request sends its access token as
    /// a bearer token.
    /// </summary>
    public class CloudUserAuth
    {
        private readonly AccountInfo _accountInfo;

        public CloudUserAuth(AccountInfo accountInfo)
        {
            _accountInfo = accountInfo;
        }

        public Task<string> getAccessToken()
        {
            return Task.FromResult(_accountInfo.AccessToken);
        }
    }
}
