using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using calriVio.Internet.NetworkToolkit.HttpBase.imp;
using calriVio.Internet.NetworkToolkit.HttpBase.Model;
using Tests.Internet;
using Xunit;

namespace Tests.NetworkToolkit
{
    /// <summary>
    /// The HTTP toolkit against an HttpListener on 127.0.0.1 that each test starts.
    /// </summary>
    public class HttpToolkitTests
    {
        [Fact]
        public async Task Get_SendsParametersAndHeaders_AndReadsTheBody()
        {
            using (var server = new LocalServer(ctx => Reply(ctx, 200, ctx.Request.Url.Query + "|" + ctx.Request.Headers["Authorization"])))
            {
                var resp = await new calriVioHttpCURD().Get(new HttpReqData
                {
                    Url = server.Url("v1/items"),
                    Parameters = new Dictionary<string, string> { { "pageToken", "t1" }, { "pageSize", "50" } },
                    Headers = new Dictionary<string, string> { { "Authorization", "Bearer abc" } },
                });

                Assert.Equal(HttpStatusCode.OK, resp.HttpStatusCode);
                Assert.Equal("?pageToken=t1&pageSize=50|Bearer abc", resp.Body);
            }
        }

        [Fact]
        public async Task Post_SendsJson_AndKeepsTheFirstValueOfEachResponseHeader()
        {
            using (var server = new LocalServer(ctx =>
            {
                ctx.Response.AddHeader("X-Goog-Upload-URL", "http://127.0.0.1/session");
                Reply(ctx, 200, ctx.Request.ContentType + "|" + new StreamReader(ctx.Request.InputStream).ReadToEnd());
            }))
            {
                var resp = await new calriVioHttpCURD().Post(new HttpReqData { Url = server.Url("v1/uploads"), Body = "{\"a\":1}" });

                Assert.Equal("application/json; charset=utf-8", resp.Body.Split('|')[0]);
                Assert.Equal("{\"a\":1}", resp.Body.Split('|')[1]);
                Assert.Equal("http://127.0.0.1/session", resp.Headers["X-Goog-Upload-URL"]);
            }
        }

        [Fact]
        public async Task PostBytes_SendsTheBytesAsOctetStream()
        {
            using (var server = new LocalServer(ctx =>
            {
                var body = new MemoryStream();
                ctx.Request.InputStream.CopyTo(body);
                Reply(ctx, 200, ctx.Request.ContentType + "|" + string.Join(",", body.ToArray()));
            }))
            {
                var resp = await new calriVioHttpCURD().PostBytes(new HttpReqData { Url = server.Url("upload"), Bytes = new byte[] { 1, 2, 255 } });

                Assert.Equal("application/octet-stream|1,2,255", resp.Body);
            }
        }

        [Fact]
        public async Task ErrorStatus_IsReturnedWithItsBody_AndNoServerGivesAnEmptyResponse()
        {
            using (var server = new LocalServer(ctx => Reply(ctx, 404, "no such item")))
            {
                var resp = await new calriVioHttpCURD().Get(new HttpReqData { Url = server.Url("missing") });

                Assert.Equal(HttpStatusCode.NotFound, resp.HttpStatusCode);
                Assert.Equal("no such item", resp.Body);
            }

            var unreachable = await new calriVioHttpCURD().Get(new HttpReqData { Url = "http://127.0.0.1:" + LocalServer.FreePort() + "/" });
            Assert.Equal((HttpStatusCode)0, unreachable.HttpStatusCode);
            Assert.Null(unreachable.Body);
        }

        [Fact]
        public async Task Download_WritesTheFile_AndResumesFromTheBytesAlreadyThere()
        {
            byte[] content = Encoding.ASCII.GetBytes("0123456789");
            string range = null;
            using (var server = new LocalServer(ctx =>
            {
                range = ctx.Request.Headers["Range"];
                int from = range == null ? 0 : int.Parse(range.Substring("bytes=".Length).Split('-')[0]);
                ctx.Response.StatusCode = range == null ? 200 : 206;
                ctx.Response.OutputStream.Write(content, from, content.Length - from);
                ctx.Response.Close();
            }))
            {
                string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                var states = new List<TaskState>();
                await new calriVioHttpFile().Download(new DownloadReqData { SavePath = path, FileSize = 10 }, new HttpReqData { Url = server.Url("photo.jpg") }, p => states.Add(p.State));

                Assert.Equal("0123456789", File.ReadAllText(path));
                Assert.Null(range);
                Assert.Equal(TaskState.waiting, states.First());
                Assert.Equal(TaskState.succeed, states.Last());

                File.WriteAllText(path, "01234");
                ProgressData last = null;
                await new calriVioHttpFile().Download(new DownloadReqData { SavePath = path, FileSize = 10, ContinueLoad = true }, new HttpReqData { Url = server.Url("photo.jpg") }, p => last = p);

                Assert.Equal("bytes=5-10", range);
                Assert.Equal("0123456789", File.ReadAllText(path));
                Assert.Equal(10, last.Received);
                Assert.Equal(TaskState.succeed, last.State);
            }
        }

        [Fact]
        public async Task Download_ReplacesTheOldFile_WhenNotResumedOrTheServerSendsTheWholeBody()
        {
            using (var server = new LocalServer(ctx => Reply(ctx, 200, "0123456789")))
            {
                string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                File.WriteAllText(path, "old");
                await new calriVioHttpFile().Download(new DownloadReqData { SavePath = path, FileSize = 10 }, new HttpReqData { Url = server.Url("photo.jpg") }, null);
                Assert.Equal("0123456789", File.ReadAllText(path));

                File.WriteAllText(path, "01234");
                await new calriVioHttpFile().Download(new DownloadReqData { SavePath = path, FileSize = 10, ContinueLoad = true }, new HttpReqData { Url = server.Url("photo.jpg") }, null);
                Assert.Equal("0123456789", File.ReadAllText(path));
            }
        }

        [Fact]
        public async Task Download_ErrorStatus_FailsWithoutWritingTheFile()
        {
            using (var server = new LocalServer(ctx => Reply(ctx, 500, "server error")))
            {
                string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                ProgressData last = null;
                var resp = await new calriVioHttpFile().Download(new DownloadReqData { SavePath = path }, new HttpReqData { Url = server.Url("photo.jpg") }, p => last = p);

                Assert.Equal(HttpStatusCode.InternalServerError, resp.HttpStatusCode);
                Assert.Equal(TaskState.failed, last.State);
                Assert.False(File.Exists(path));
            }
        }

        [Fact]
        public async Task Download_ThatCannotWriteTheFile_ReturnsNoSuccessStatus()
        {
            using (var server = new LocalServer(ctx => Reply(ctx, 200, "0123456789")))
            {
                // The save folder does not exist.
                string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "photo.jpg");
                var resp = await new calriVioHttpFile().Download(new DownloadReqData { SavePath = path }, new HttpReqData { Url = server.Url("photo.jpg") }, null);

                Assert.Equal((HttpStatusCode)0, resp.HttpStatusCode);
            }
        }

        private static void Reply(HttpListenerContext ctx, int status, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }
}
