using System;
using System.Threading.Tasks;
using calriVio.Core.GoogleManage.DriveApi.ICommon;
using calriVio.Core.GoogleManage.DriveApi.model;
using calriVio.Core.GoogleManage.Models;
using calriVio.Internet.NetworkToolkit.HttpBase.imp;
using calriVio.Internet.NetworkToolkit.HttpBase.InterfaceCommon;
using calriVio.Internet.NetworkToolkit.HttpBase.Model;

namespace calriVio.Core.GoogleManage.QueryData
{
    /// <summary>
    /// Downloads a contact's photo. Photo addresses are public, so no token is sent.
    /// </summary>
    public class GoogleContactHeadImageDownload : IDownload
    {
        public async Task<bool> Download(CloudUserAuth auth, DownloadRequest downloadRequest, Action<ProgressData> onProgress)
        {
            IHttpFile httpFile = new calriVioHttpFile();
            DownloadReqData downloadReqData = new DownloadReqData();
            downloadReqData.SavePath = downloadRequest.SavePath;
            HttpReqData httpReqData = new HttpReqData();
            httpReqData.Url = downloadRequest.DownloadUrl;

            bool succeed = false;
            await httpFile.Download(downloadReqData, httpReqData, progressData =>
            {
                succeed = progressData.State == TaskState.succeed;
                if (onProgress != null)
                {
                    onProgress(progressData);
                }
            });
            return succeed;
        }
    }
}
