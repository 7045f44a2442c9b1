using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using calriVio.Downloader.Business;
using calriVio.Internet.NetworkToolkit;
using Tests.Internet;
using Xunit;

namespace Tests.NetworkToolkit
{
    /// <summary>
    /// The request client the cloud and phone parts build their calls on, and the downloader of
    /// the update and backup jobs, against a local server.
    /// </summary>
    public class HttpLibTests
    {
        [Fact]
        public void Request_KeepsTheStatusNameAndBodyOfAnError_AndNoReplyGivesTheFailureWithoutBody()
        {
            using (var server = new LocalServer { Status = 404, Reply = "{\"message\":\"bad\"}" })
            {
                var client = new HttpReqNetClient(server.Url("v1/user"), "patch", null, "application/json", "application/x-www-form-urlencoded");
                client.AddHead("Authorization", "Bearer t");

                HttpResponse response = client.GetHttpResponse("name=a");

                var request = server.Next();
                Assert.Equal("NotFound", response.ResponseCode);
                Assert.Equal("{\"message\":\"bad\"}", response.ResponseBody);
                Assert.Equal("PATCH", request.Method);
                Assert.Equal("Bearer t", request.Headers["Authorization"]);
                Assert.Equal("application/json", request.Headers["Accept"]);
                Assert.Equal("name=a", request.Body);
            }

            HttpResponse none = new HttpReqNetClient("http://127.0.0.1:" + LocalServer.FreePort() + "/", "GET").GetHttpResponse();
            Assert.Equal("ConnectFailure", none.ResponseCode);
            Assert.Null(none.ResponseBody);
        }

        [Fact]
        public void Download_ReportsTheSizeSoFar_AndAFailedOneLeavesNoFile()
        {
            byte[] content = Enumerable.Range(0, 300 * 1024).Select(i => (byte)i).ToArray();
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            using (var server = new LocalServer(ctx =>
            {
                ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath == "/update.7z" ? 200 : 404;
                ctx.Response.ContentLength64 = ctx.Response.StatusCode == 200 ? content.Length : 0;
                if (ctx.Response.StatusCode == 200) ctx.Response.OutputStream.Write(content, 0, content.Length);
                ctx.Response.Close();
            }))
            {
                var downloader = new Downloader();
                var reports = new List<DownloadingInfoEventArgs>();
                downloader.DownloadingCallback += (sender, e) => reports.Add(e);

                Assert.True(downloader.Download("t1", server.Url("update.7z"), file));
                Assert.Equal(content, File.ReadAllBytes(file));
                Assert.Equal(300, reports.Last().CurrentSizeInKiB);
                Assert.Equal(100, reports.Last().CurrentProgressInPercent);
                Assert.All(reports, e => Assert.Equal("t1", e.TaskId));

                Assert.False(downloader.Download(server.Url("missing.7z"), file));
                Assert.False(File.Exists(file));
            }
        }
    }
}
