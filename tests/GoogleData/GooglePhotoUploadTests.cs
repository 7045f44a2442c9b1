using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Core.GoogleManage.Model.photo;
using calriVio.Core.GoogleManage.Models;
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
    }
}
