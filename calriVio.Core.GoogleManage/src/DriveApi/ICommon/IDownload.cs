using System;
using System.Threading.Tasks;
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Core.GoogleManage.Models;
using calriVio.Internet.NetworkToolkit.HttpBase.Model;

namespace calriVio.Core.GoogleManage.DriveApi.ICommon
{
    /// <summary>
    /// Downloads one cloud item to downloadRequest.SavePath; true when the whole file arrived.
    /// </summary>
    public interface IDownload
    {
        Task<bool> Download(CloudUserAuth auth, DownloadRequest downloadRequest, Action<ProgressData> onProgress);
    }
}
