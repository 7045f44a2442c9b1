using System.Collections.Generic;
using calriVio.Account.UserCenter.Account;
using calriVio.Account.UserCenter.Http;
using calriVio.Utilities.Plist;
using calriVio.Utilities.PTApplication;
using LicenceServer;
using PhoneTrans.Shell.Utilities.Update;
using PhoneTrans.Shell.Utilities.UpdateConfig;
using Tests.Internet;
using Xunit;

namespace Tests.Shell
{
    [Collection(AppDataFolder.Name)]
    public class ShellTests
    {
        [Fact]
        public void ActivationIsRefusedByTheLicenceServerStandIn_TheCopyStaysUnregisteredWithinTheTrialCap()
        {
            var tool = RegisterTool.Instance;
            bool? finished = null;
            tool.ActivateFinishedEvent += registered => finished = registered;
            using (var server = new AccountServer("http://127.0.0.1:" + LocalServer.FreePort()))
            {
                RequestUrl.Host = server.Address;

                Assert.False(tool.Login("user@example.com", "0000-1111-2222-3333", true));
                Assert.False(tool.IsRegisted);
                Assert.False(finished);
                Assert.True(ApplicationTool._isFreeTrialVersion);
                Assert.Equal("user@example.com", tool.Email);
                // The activation window shows the first of these.
                Assert.Equal(new[] { AccountServer.Refusal }, AccountManage.Instance.AccountInfo.errors.auth);
            }

            // A signed-in account on a free trial is no licence; its token is then refused too.
            using (var trial = new LocalServer { Status = 422, Reply = "{\"message\":\"max_bind\",\"user\":{\"nickname\":\"Ann\",\"token\":\"tok-9\"}}" })
            {
                RequestUrl.Host = trial.Address;
                Assert.False(tool.Login("user@example.com", "0000-1111-2222-3333", true));
                Assert.Equal("Ann", AccountManage.Instance.AccountInfo.user.nickname);
            }
            using (var server = new AccountServer("http://127.0.0.1:" + LocalServer.FreePort()))
            {
                RequestUrl.Host = server.Address;
                finished = null;
                tool.VerifyCode();
                Assert.False(finished);
                Assert.Equal(AccountServer.Refusal, tool.Curtain);
                Assert.Null(AccountManage.Instance.AccountInfo.user);
                Assert.True(ApplicationTool._isFreeTrialVersion);
            }
            tool.CleanRegist();
        }

        [Fact]
        public void WithNoLicenceServer_ActivationIsRefusedWithTheConnectionError()
        {
            RequestUrl.Host = "http://127.0.0.1:" + LocalServer.FreePort();

            Assert.False(RegisterTool.Instance.Login("user@example.com", "0000-1111-2222-3333", true));

            Assert.False(RegisterTool.Instance.IsRegisted);
            Assert.Null(AccountManage.Instance.AccountInfo);
            Assert.NotEmpty(AccountManage.GetLastErrorMessage());
            Assert.True(ApplicationTool._isFreeTrialVersion);
        }

        [Fact]
        public void TheUpdateServerOffersANewerBuild_NotTheSameOne()
        {
            using (var server = new LocalServer())
            {
                AutoUpdate.ServerAddress = server.Address + "/";
                SoftwareInfo.ReleaseDate = "20240101";

                server.Reply = UpdateFile("1.1.0", "20240301");
                var newer = AutoUpdate.Instance.QuerySoftwareUpate(true);
                Assert.Equal("/config/phonetrans.xml", server.Next().Url.AbsolutePath);
                Assert.True(newer.IsHasUpdate);
                Assert.Equal(new System.Version(1, 1, 0), newer.AppVersion);
                Assert.Equal("https://www.vendor.example/download/", newer.ReleaseLogList[0].Url);

                server.Reply = UpdateFile("1.0.0", "20240101");
                Assert.False(AutoUpdate.Instance.QuerySoftwareUpate(true).IsHasUpdate);
            }
        }

        /// <summary>
        /// The update file the update server serves: the product's version and build dates, and its
        /// release notes.
        /// </summary>
        private static string UpdateFile(string version, string build)
        {
            var product = new Dictionary<string, object> { { "version", version }, { "build", build }, { "min", "20200101" } };
            var notes = new Dictionary<string, object> { { "language", "en-US" }, { "url", "https://www.vendor.example/download/" }, { "text", new List<object> { "Fixes" } } };
            var update = new Dictionary<string, object> { { "product", product }, { "text", new List<object> { notes } } };
            var win = new Dictionary<string, object> { { "update", update } };
            return PListReadWrite.writeXml(new Dictionary<string, object> { { "win", win } });
        }
    }
}
