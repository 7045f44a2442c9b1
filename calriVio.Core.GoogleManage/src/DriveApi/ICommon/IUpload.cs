using System;
using System.Threading.Tasks;
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Core.GoogleManage.Models;
using calriVio.Internet.NetworkToolkit.HttpBase.Model;

namespace calriVio.Core.GoogleManage.DriveApi.ICommon
{
    /// <summary>
    /// Uploads a local file to the cloud and returns the item it became.
    /// </summary>
    public interface IUpload
    {
        Task<ItemMetaData> SingleUpload(CloudUserAuth auth, UploadRequest uploadRequest, Action<ProgressData> onProgress);

        Task<ItemMetaData> MulUpload(CloudUserAuth auth, UploadRequest uploadRequest, Action<ProgressData> onProgress);
    }
}
