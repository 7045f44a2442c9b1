using System.Collections.Generic;
using System.Web;
using calriVio.Analysis.GoogleTracing;
using calriVio.Analysis.GoogleTracing.Models;
using calriVio.Utilities.PTApplication;
using Xunit;

namespace Tests.Internet
{
    public class GoogleTracingTests
    {
        [Fact]
        public void AnActionIsSentAsAHitWithItsFields_AnActionWithoutALabelIsDropped()
        {
            using (var server = new LocalServer())
            {
                GoogleDataManger.CollectAddress = server.Address + "/collect";
                var tracing = TracingUserAction.getInstence();

                tracing.CreateActionToAnayticsLibrary(CategoryEnum.App_Backup, EventAction.AB_Apps_backup_result, "");
                tracing.CreateActionToAnayticsLibrary(CategoryEnum.App_Install, EventAction.AI_Install_apps_result, " Result ： Success;;; Count: 3 ");

                var hits = new List<LocalServer.Request>();
                LocalServer.Request hit;
                do
                {
                    hit = server.Next();
                    hits.Add(hit);
                }
                while (HttpUtility.ParseQueryString(hit.Url.Query)["ea"] != "AI Install apps result");

                var query = HttpUtility.ParseQueryString(hit.Url.Query);
                Assert.Equal("/collect", hit.Url.AbsolutePath);
                Assert.Equal("1", query["v"]);
                Assert.Equal("AppTrans", query["an"]);
                Assert.Equal("event", query["t"]);
                Assert.Equal(CommonInfo.GetInstance().UA_APP_ID, query["cid"]);
                Assert.Equal(SoftwareInfo.CurrentLang, query["ul"]);
                Assert.Equal("App Install", query["ec"]);
                Assert.Equal("App Install", query["cd2"]);
                Assert.Equal("Result:Success;Count:3", query["el"]);
                Assert.DoesNotContain(hits, h => HttpUtility.ParseQueryString(h.Url.Query)["ec"] == "App Backup");
            }
        }

        [Fact]
        public void ALabelWithAmpersandAndEquals_IsSentWhole()
        {
            using (var server = new LocalServer())
            {
                GoogleDataManger.CollectAddress = server.Address + "/collect";

                TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.App_Backup, EventAction.AB_Apps_backup_result, "Songs=3&Albums=1");

                LocalServer.Request hit;
                do
                {
                    hit = server.Next();
                }
                while (HttpUtility.ParseQueryString(hit.Url.Query)["ec"] != "App Backup");
                Assert.Equal("Songs=3&Albums=1", HttpUtility.ParseQueryString(hit.Url.Query)["el"]);
            }
        }
    }
}
