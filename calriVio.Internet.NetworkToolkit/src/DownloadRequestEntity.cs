using System.Threading;

namespace calriVio.Internet.NetworkToolkit
{
    /// <summary>
    /// One download handed to IDownload.DownloadFile. The caller keeps it while the download runs:
    /// it sets IsSuspend to hold the download and cancels CancelToken to stop it.
    /// </summary>
    public class DownloadRequestEntity
    {
        public string Url { get; set; }

        public string TaskId { get; set; }

        /// <summary>
        /// Expected size in bytes, as the caller knows it (0 when unknown).
        /// </summary>
        public long FileSize { get; set; }

        public bool IsSuspend { get; set; }

        public CancellationTokenSource CancelToken { get; set; }
    }
}
