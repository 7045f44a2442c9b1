using System.IO;
using calriVio.Account.UserCenter.Account;
using calriVio.Account.UserCenter.Http;
using calriVio.Utilities.PTApplication;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Internet
{
    [Collection(AppDataFolder.Name)]
    public class AccountManageTests
    {
        private static readonly string TokenFile = Path.Combine(ApplicationTool.GetAPPDATAPath(), "Login", "token");

        [Fact]
        public void SignInSendsTheBindRequest_ThenItsTokenSignsInAgainAndOpensTheShop()
        {
            using (var server = new LocalServer())
            {
                RequestUrl.Host = server.Address;
                server.Reply = "{\"max_device\":\"3\",\"used_device\":[\"pc-1\"],\"user\":{\"nickname\":\"Ann\",\"token\":\"tok-1\"}}";
                var account = AccountManage.Instance;
                account.SetAcceptLanguage("de");

                var info = account.LoginWidthAccount("ann@example.org", "ORDER-7");

                var bind = server.Next();
                var body = JObject.Parse(bind.Body);
                Assert.Equal("POST", bind.Method);
                Assert.Equal("/api/v1/bind", bind.Url.AbsolutePath);
                Assert.Equal("de", bind.Headers["Accept-Language"]);
                Assert.Null(bind.Headers["Authorization"]);
                Assert.Equal("ann@example.org", (string)body["email"]);
                Assert.Equal("ORDER-7", (string)body["orderId"]);
                Assert.Equal(29, (int)body["clientSideId"]);
                Assert.Equal("Win", (string)body["platform"]);
                Assert.Equal("Ann", info.user.nickname);
                Assert.Equal("3", info.max_device);
                Assert.False(info.IsFreeTrial);
                Assert.False(account.IsLogining);
                Assert.True(File.Exists(TokenFile));

                server.Reply = "{\"user\":{\"nickname\":\"Ann\"}}";
                info = account.LoginWidthToken();

                var check = server.Next();
                Assert.Equal("/api/v2/check", check.Url.AbsolutePath);
                Assert.Equal("Bearer tok-1", check.Headers["Authorization"]);
                Assert.Equal("tok-1", info.user.token);

                server.Reply = "{\"url\":\"https://shop.example/in?t=1\"}";
                Assert.Equal("https://shop.example/in?t=1", account.GetUrlWidthToken("https://shop.example/"));
                var autoLogin = server.Next();
                Assert.Equal("/api/auth/auto_login", autoLogin.Url.AbsolutePath);
                Assert.Equal("Bearer tok-1", autoLogin.Headers["Authorization"]);
                Assert.Equal("https://shop.example/", (string)JObject.Parse(autoLogin.Body)["url"]);

                account.LogOut();
                Assert.Equal("https://shop.example/", account.GetUrlWidthToken("https://shop.example/"));
                Assert.Null(account.AccountInfo);
                Assert.False(File.Exists(TokenFile));
            }
        }

        [Fact]
        public void ARefusalIsReadFromTheErrorReply_AnUnreachedServerGivesNoAccount()
        {
            var account = AccountManage.Instance;
            using (var server = new LocalServer())
            {
                RequestUrl.Host = server.Address;
                server.Status = 401;
                server.Reply = "{\"message\":\"refused\",\"errors\":{\"auth\":[\"wrong order number\"]}}";

                var info = account.LoginWidthAccount("ann@example.org", "WRONG");

                Assert.Equal("refused", info.message);
                Assert.Equal("wrong order number", info.errors.auth[0]);
                Assert.Null(info.user);
                Assert.False(info.IsFreeTrial);
            }

            Assert.Null(account.LoginWidthAccount("ann@example.org", "ORDER-7"));
            Assert.NotEmpty(AccountManage.GetLastErrorMessage());
            Assert.Null(account.AccountInfo);
        }
    }
}
