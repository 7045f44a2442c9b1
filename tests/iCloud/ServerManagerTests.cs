using System.Web;
using calriVio.Core.iCloudManage.Connec2Server;
using calriVio.Core.iCloudManage.Utility;
using Tests.Internet;
using Xunit;

namespace Tests.iCloud
{
    public class ServerManagerTests
    {
        [Fact]
        public void ABetaApplicationIsPostedAsAForm_AnOkReplyAcceptsIt()
        {
            using (var server = new LocalServer())
            {
                URLManager.ServerAddress = server.Address;

                Assert.True(ServerManager.SendApply2Server("Ann Lee", "ann@example.org"));

                var request = server.Next();
                var form = HttpUtility.ParseQueryString(request.Body);
                Assert.Equal("POST", request.Method);
                Assert.Equal("/api/beta_tester", request.Url.AbsolutePath);
                Assert.Equal("application/x-www-form-urlencoded", request.Headers["Content-Type"]);
                Assert.Equal("ann@example.org", form["email"]);
                Assert.Equal("Ann Lee", form["name"]);
                Assert.Equal("Windows", form["source"]);
                Assert.Equal("PhoneTrans", form["product"]);
            }
        }

        [Fact]
        public void AnAddressWithAPlusAndANameWithAnAmpersand_ArriveWhole()
        {
            using (var server = new LocalServer())
            {
                URLManager.ServerAddress = server.Address;

                Assert.True(ServerManager.SendApply2Server("Ann & Bob", "ann+beta@example.org"));

                var form = HttpUtility.ParseQueryString(server.Next().Body);
                Assert.Equal("ann+beta@example.org", form["email"]);
                Assert.Equal("Ann & Bob", form["name"]);
            }
        }

        [Fact]
        public void ARefusalKeepsTheServersMessage_AnUnreachedServerRefusesToo()
        {
            using (var server = new LocalServer())
            {
                URLManager.ServerAddress = server.Address;
                server.Status = 403;
                server.Reply = "{\"message\":\"invalid\",\"errors\":{\"email\":[\"The email has already been taken.\"]}}";

                Assert.False(ServerManager.SendApply2Server("Ann", "ann@example.org"));

                Assert.Equal("Forbidden", ServerManager.LastErrorCode);
                Assert.Equal("email", ServerManager.LastErrorKey);
                Assert.Equal("The email has already been taken.", ServerManager.LastErrors);
            }

            URLManager.ServerAddress = "http://127.0.0.1:" + LocalServer.FreePort();
            Assert.False(ServerManager.SendApply2Server("Ann", "ann@example.org"));
            Assert.Equal("ConnectFailure", ServerManager.LastErrorCode);
            Assert.Equal("The email has already been taken.", ServerManager.LastErrors);
        }

        [Fact]
        public void ADriveRenamedWithAnAmpersandPlusAndPercent_KeepsTheWholeName()
        {
            using (var server = new LocalServer())
            {
                URLManager.ServerAddress = server.Address;

                ConnectServer.Instence().RenameCloudSerive("42", "Tom & Jerry+2 100%", "token");

                var request = server.Next();
                Assert.Equal("/api/drive/42/rename", request.Url.AbsolutePath);
                Assert.Equal("Tom & Jerry+2 100%", HttpUtility.ParseQueryString(request.Body)["name"]);
            }
        }
    }
}
