using System;

namespace calriVio.Internet.NetworkToolkit
{
    /// <summary>
    /// Both overloads return bool to report success.
    /// </summary>
    public interface IDownload
    {
        /// <summary>
        /// 根据目录和文件名下载文件（带进度）
        /// </summary>
        /// <param name="downloadReqEntity"></param>
        /// <param name="saveDir"></param>
        /// <param name="fileName"></param>
        /// <param name="progress">进度回调（downSpeed:下载速度单位kb, totalSize：下载文件大小单位mb, progress回调进度）</param>
        bool DownloadFile(DownloadRequestEntity downloadReqEntity, string saveDir, string fileName, Action<double, long, double, string> progress);

        /// <summary>
        /// 根据本地路径下载
        /// </summary>
        /// <param name="downloadUrl"></param>
        /// <param name="savePath"></param>
        /// <returns></returns>
        bool DownloadFile(string downloadUrl, string savePath);
    }
}
