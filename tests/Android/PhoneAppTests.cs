using System;
using System.Threading;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using calriVio.AndroidCore.Android.AndroidWebSocket;
using calriVio.AndroidCore.Android.Communicate.Restore;
using calriVio.AndroidCore.Android.Data;
using calriVio.AndroidCore.Android.Model;
using calriVio.Core.AndroidSupport.Communicate.App;
using calriVio.Core.AndroidSupport.Communicate.Permission;
using calriVio.Core.AndroidSupport.Communicate.WhatsApp;
using Google.Protobuf;
using PhoneTrans.Enums.DeviceData;
using Tests.Internet;
using Xunit;

namespace Tests.Android
{
    /// <summary>
    /// calriVio.AndroidCore.Android's and calriVio.Core.AndroidSupport's requests to the phone app's server, which is not rebuilt: a local server
    /// answers in its place where a test needs an answer, and a free port stands for a phone
    /// whose app is not reachable.
    /// </summary>
    public class PhoneAppTests
    {
        private static string Host(LocalServer server)
        {
            return server.Address.Substring("http://".Length);
        }

        private static void Reply(HttpListenerContext context, int status, byte[] body)
        {
            context.Response.StatusCode = status;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        [Fact]
        public void PhoneData_IsFetchedPerChosenCategory_AndMergedIntoOneRecord()
        {
            var contacts = new SELLEVEXDevice { Contact = { new SELLEVEXContact(), new SELLEVEXContact() } };
            var chat = new IMBSMSChat { CName = "Ann" };
            chat.SmsMessage.Add(new[] { new IMBSMSChat.Types.Message(), new IMBSMSChat.Types.Message(), new IMBSMSChat.Types.Message() });
            var messages = new SELLEVEXDevice { SmsChat = { chat } };
            var asked = new ConcurrentBag<string>();
            using (var server = new LocalServer(ctx =>
            {
                asked.Add(ctx.Request.Url.AbsolutePath);
                switch (ctx.Request.Url.AbsolutePath)
                {
                    case "/backup/contact": Reply(ctx, 200, contacts.ToByteArray()); break;
                    case "/backup/message": Reply(ctx, 200, messages.ToByteArray()); break;
                    default: Reply(ctx, 404, new byte[0]); break;
                }
            }))
            {
                var data = new AndroidData(Host(server));
                var counts = new ConcurrentDictionary<MenuItemCategory, int>();
                data.QueryCompletedEvent += (category, count) => counts[category] = count;

                SELLEVEXDevice device = data.GetDataService(MenuItemCategory.CAT_CONTACT | MenuItemCategory.CAT_MESSAGE);

                Assert.Equal(new[] { "/backup/contact", "/backup/message" }, asked.OrderBy(p => p));
                Assert.Equal(2, device.Contact.Count);
                Assert.Equal("Ann", device.SmsChat.Single().CName);
                Assert.Equal(2, counts[MenuItemCategory.CAT_CONTACT]);
                Assert.Equal(3, counts[MenuItemCategory.CAT_MESSAGE]);
            }
        }

        [Fact]
        public void RestoredRecord_IsUploadedToItsRestoreRequest_WithItsPathAndMergeFlag()
        {
            using (var server = new LocalServer())
            {
                var restore = new HttpRestore(Host(server), true);
                var progress = new List<double>();
                restore.UploadProgressEvent += (task, percent) => progress.Add(percent);

                bool ok = restore.UploadInfo("", MenuItemCategory.Contact, new MemoryStream(Encoding.UTF8.GetBytes("BEGIN:VCARD")), @"\Card\contacts.vcf");

                var request = server.Next();
                Assert.True(ok);
                Assert.Equal("POST", request.Method);
                Assert.Equal("/restore/contact", request.Url.AbsolutePath);
                Assert.Equal("%5ccontacts.vcf", request.Headers["path"]);
                Assert.Equal("true", request.Headers["merge"]);
                Assert.Equal("BEGIN:VCARD", request.Body);
                Assert.Equal(100, progress.Last());
            }
        }

        [Fact]
        public void RestoredRecord_UnderTheCardFolder_KeepsOtherNamesWithThoseLetters()
        {
            using (var server = new LocalServer())
            {
                bool ok = new HttpRestore(Host(server), true).UploadInfo("", MenuItemCategory.Contact, new MemoryStream(Encoding.UTF8.GetBytes("BEGIN:VCARD")), @"\Card\Cards\contacts.vcf");

                Assert.True(ok);
                Assert.Equal("%5cCards%5ccontacts.vcf", server.Next().Headers["path"]);
            }
        }

        [Fact]
        public void PermissionCheck_ReadsTheAppsAnswer_AndGivesNoAnswerWhenTheAppIsNotThere()
        {
            using (var server = new LocalServer { Reply = "{\"available\":true}" })
            {
                Assert.Equal(0, new HttpGrantedPermission(Host(server)).CheckDevicePermisson());
                var request = server.Next();
                Assert.Equal("/checkpermission", request.Url.AbsolutePath);
                Assert.Contains("\"id\":\"READ_SMS\"", request.Body);
            }

            string results = "";
            var nobody = new HttpGrantedPermission("127.0.0.1:" + LocalServer.FreePort());
            nobody.PermissionResultEvent += result => results += result;

            Assert.Equal(3, nobody.CheckDevicePermisson());
            Assert.Equal("0003", results);
        }

        [Fact]
        public void AppExport_SavesThePackageOfEachApp_AndReportsEachOne()
        {
            byte[] apk = Encoding.ASCII.GetBytes("PK apk bytes");
            string target = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            using (var server = new LocalServer(ctx => Reply(ctx, ctx.Request.Url.AbsolutePath == "/download/maps.apk" ? 200 : 404, apk)))
            {
                var app = new HttpApp(Host(server));
                var results = new List<string>();
                var progress = new List<double>();
                app.SingleTransferSuccessEvent += (ok, count, total) => results.Add(ok + " " + count + "/" + total);
                app.TransferProgressEvent += percent => progress.Add(percent);

                string result = app.Export(target, new List<HttpAppModel>
                {
                    new HttpAppModel { appname = "Maps", size = apk.Length, downloadUrl = "/download/maps.apk" },
                    new HttpAppModel { appname = "Gone", size = 10, downloadUrl = "/download/gone.apk" }
                });

                Assert.Equal("Failed", result);
                Assert.Equal(new[] { "True 1/1", "False 0/1" }, results);
                Assert.Equal(apk, File.ReadAllBytes(Path.Combine(target, "Maps.apk")));
                Assert.False(File.Exists(Path.Combine(target, "Gone.apk")));
                Directory.Delete(target, true);
            }
        }

        [Fact]
        public void AppDelete_WhoseReplyCannotBeRead_IsNotCountedAsDeleted()
        {
            int asked = 0;
            using (var server = new LocalServer(ctx => Reply(ctx, 200, Encoding.UTF8.GetBytes(Interlocked.Increment(ref asked) == 1 ? "{\"result\":\"ok\"}" : ""))))
            {
                var app = new HttpApp(Host(server));
                var results = new List<bool>();
                app.SingleTransferSuccessEvent += (ok, count, total) => results.Add(ok);

                Assert.Equal("1", app.Delete(new List<string> { "com.a", "com.b" }));
                Assert.Equal(new[] { true, false }, results);
            }
        }

        [Fact]
        public void AppDelete_WithAnUnreadableReplyMidway_GoesOnAndCountsTheDeleted()
        {
            int asked = 0;
            using (var server = new LocalServer(ctx => Reply(ctx, 200, Encoding.UTF8.GetBytes(Interlocked.Increment(ref asked) == 2 ? "Not Found" : "{\"result\":\"ok\"}"))))
            {
                var app = new HttpApp(Host(server));
                var results = new List<bool>();
                app.SingleTransferSuccessEvent += (ok, count, total) => results.Add(ok);

                Assert.Equal("2", app.Delete(new List<string> { "com.a", "com.b", "com.c" }));
                Assert.Equal(new[] { true, false, true }, results);
            }
        }

        [Fact]
        public void AppInstall_WhoseUploadFails_IsReportedAsFailed()
        {
            string apk = Path.GetTempFileName();
            File.WriteAllText(apk, "PK apk bytes");
            using (var server = new LocalServer { Status = 500 })
            {
                var app = new HttpApp(Host(server));
                var results = new List<bool>();
                app.SingleTransferSuccessEvent += (ok, count, total) => results.Add(ok);

                Assert.Equal("Failed", app.InstallApk(apk, null));
                Assert.Equal(new[] { false }, results);
            }
            File.Delete(apk);
        }

        [Fact]
        public void WhatsAppCheck_TellsNotInstalledFromTheAppsCode_AndFailureWhenTheAppIsNotThere()
        {
            using (var server = new LocalServer { Reply = "007" })
            {
                Assert.Equal(0, new HttpWhatsApp(Host(server)).CheckWhatsAppInstall());
                server.Reply = "{\"code\":2}";
                Assert.Equal(2, new HttpWhatsApp(Host(server)).CheckWhatsAppInstall());
            }
            Assert.Equal(-1, new HttpWhatsApp("127.0.0.1:" + LocalServer.FreePort()).CheckWhatsAppInstall());
        }

        [Fact]
        public void AppConnection_ThatCannotBeMade_IsRetriedAndThenReportedAsDisconnected()
        {
            var device = new ARDeviceInfo { DeviceName = "Pixel", ConnectType = DeviceConnectEnum.USB };
            var reports = new BlockingCollection<Tuple<AdWifiConnStatusCode, DeviceConnectEnum>>();
            var socket = new AdWebSocketManager();
            socket.ConnectStateAction = (info, code, type, parameter) => reports.Add(Tuple.Create(code, type));

            socket.AddWebSocket("127.0.0.1:" + LocalServer.FreePort(), device);

            Tuple<AdWifiConnStatusCode, DeviceConnectEnum> report;
            Assert.True(reports.TryTake(out report, TimeSpan.FromSeconds(30)));
            Assert.Equal(Tuple.Create(AdWifiConnStatusCode.Disconnect, DeviceConnectEnum.USB), report);
            // The socket's thread marks the device just after it reports.
            Assert.True(SpinWait.SpinUntil(() => device.ConnectType == DeviceConnectEnum.ERROR, TimeSpan.FromSeconds(5)));
            Assert.False(socket.IsConnected());
        }
    }
}
