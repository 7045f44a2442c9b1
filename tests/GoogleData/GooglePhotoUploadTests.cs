using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Core.GoogleManage.Model.photo;
using calriVio.Core.GoogleManage.Models;
using calriVio.Internet.NetworkToolkit.HttpBase.imp;
using calriVio.Internet.NetworkToolkit.HttpBase.InterfaceCommon;
using calriVio.Internet.NetworkToolkit.HttpBase.Model;
using Core.Google.Account;
using Tests.Internet;
using Xunit;

namespace Tests.GoogleData
{
    public class GooglePhotoUploadTests
    {
        [Fact]
        public async Task AMiddleChunkRefused_EndsTheUploadAsFailed_WithoutSendingTheRest()
        {
            // 300,000 bytes: one full chunk, then the last one.
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[300000]);
            try
            {
                using (var server = new LocalServer { Status = 500 })
                {
                    var states = new List<TaskState>();
                    // The session address normally comes from the start request; here it is the local server's.
                    var upload = typeof(GooglePhotoUpload).GetMethod("Upload", BindingFlags.NonPublic | BindingFlags.Instance);
                    var result = await (Task<ItemMetaData>)upload.Invoke(new GooglePhotoUpload(), new object[] { new CloudUserAuth(new AccountInfo()), new UploadRequest { Path = path, FileSize = 300000 }, server.Url("session"), new ProgressData(), (Action<ProgressData>)(p => states.Add(p.State)) });

                    Assert.Null(result);
                    Assert.Equal(TaskState.failed, Assert.Single(states));
                    Assert.Single(server.Requests);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// The program's HTTP client, with the registration sent to the local server instead of the Google address.
        /// </summary>
        private class ToLocalServer : calriVioHttpCURD, IHttpCURD
        {
            public LocalServer Server;

            public new Task<HttpRespData> Post(HttpReqData httpReqData)
            {
                httpReqData.Url = Server.Url("v1/mediaItems:batchCreate");
                return base.Post(httpReqData);
            }
        }

        [Fact]
        public async Task ARegistrationAnsweredWithAnErrorStatusAndNoItem_GivesNull()
        {
            using (var server = new LocalServer { Reply = "{\"newMediaItemResults\":[{\"uploadToken\":\"token\",\"status\":{\"message\":\"Failed: There was an error while trying to create this media item.\"}}]}" })
            {
                var create = typeof(GooglePhotoUpload).GetMethod("CreateMediaItem", BindingFlags.NonPublic | BindingFlags.Instance);
                var result = await (Task<ItemMetaData>)create.Invoke(new GooglePhotoUpload(), new object[] { new ToLocalServer { Server = server }, new CloudUserAuth(new AccountInfo()), "token" });

                Assert.Null(result);
                Assert.Single(server.Requests);
            }
        }
    }
}
