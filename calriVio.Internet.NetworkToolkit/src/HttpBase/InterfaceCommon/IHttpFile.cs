/*
 * Declares the file-transfer contract, which calriVioHttpFile implements: an upload with a
 * progress callback, and a resumable download that writes to a path and reports progress.
 */
using System;
using System.Threading.Tasks;
using calriVio.Internet.NetworkToolkit.HttpBase.Model;

 
namespace calriVio.Internet.NetworkToolkit.HttpBase.InterfaceCommon
{
    public interface IHttpFile
    {
        /// <summary>
        /// The implementation in calriVioHttpFile throws NotSupportedException for every call.
        /// </summary>
        Task<HttpRespData> UploadFile(HttpReqData httpReqData, Action<ProgressData> onProgress);

        /// <summary>
        /// 大文件下载，支持断点续传。
        /// </summary>
        /// <param name="downloadReqData">下载任务的参数数据.</param>
        ///  <param name="httpReqData">文件下载路径相关的Http请求参数</param>
        /// <param name="onProgress">下载进度回调</param>
        /// <returns></returns>
        Task<HttpRespData> Download(DownloadReqData downloadReqData, HttpReqData httpReqData, Action<ProgressData> onProgress);
    }
}
