using System.Collections.Generic;
using calriVio.Utilities.Plist;
using calriVio.Utilities.PTApplication;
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
        public void ActivationIsRefusedByTheLicenceServer_TheCopyStaysUnregistered()
        {
            var tool = RegisterTool.Instance;
            bool? finished = null;
            tool.ActivateFinishedEvent += registered => finished = registered;

            Assert.False(tool.Login("user@example.com", "0000-1111-2222-3333", true));
            Assert.False(tool.IsRegisted);
            Assert.False(finished);
            Assert.True(ApplicationTool._isFreeTrialVersion);
            Assert.Equal("user@example.com", tool.Email);

            tool.VerifyCode();
            Assert.False(tool.IsRegisted);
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
