using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using calriVio.Internet.NetworkToolkit;

namespace calriVio.Downloader.Business
{
    /// <summary>
    /// Fetches one file from a URL to a path on disk, reporting its progress through
    /// DownloadingCallback as the blocks arrive. Stop ends a running download. As IDownload it
    /// serves the app downloads (calriVio.Service.AppDownload).
    /// </summary>
    public class Downloader : IDownload
    {
        private const int BlockSize = 64 * 1024;

        private volatile bool _stopped;

        public event EventHandler<DownloadingInfoEventArgs> DownloadingCallback;

        /// <summary>
        /// Writes the file at url to savePath, replacing what is there. False, logged, when it
        /// fails or is stopped; no partial file is left then.
        /// </summary>
        public bool Download(string url, string savePath)
        {
            return Download(null, url, savePath);
        }

        /// <summary>
        /// As Download(url, savePath); taskId is handed back in every progress report.
        /// </summary>
        public bool Download(string taskId, string url, string savePath)
        {
            _stopped = false;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (FileStream file = File.Create(savePath))
                {
                    long total = response.ContentLength;
                    long received = 0;
                    byte[] buffer = new byte[BlockSize];
                    int read;
                    while (!_stopped && (read = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        file.Write(buffer, 0, read);
                        received += read;
                        DownloadingCallback?.Invoke(this, new DownloadingInfoEventArgs
                        {
                            TaskId = taskId,
                            CurrentSizeInKiB = received / 1024,
                            TotalSizeInKiB = total > 0 ? total / 1024 : 0,
                            CurrentProgressInPercent = total > 0 ? received * 100.0 / total : 0
                        });
                    }
                }
                if (!_stopped)
                {
                    return true;
                }
                Trace.TraceWarning("download <" + url + "> stopped");
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("download <" + url + "> failed: " + ex.Message);
            }
            if (File.Exists(savePath))
            {
                File.Delete(savePath);
            }
            return false;
        }

        public void Stop()
        {
            _stopped = true;
        }

        /// <summary>
        /// Downloads the request's Url into saveDir as fileName. The download waits while the
        /// request's IsSuspend is set and stops when its CancelToken is cancelled; progress gets the
        /// percent, the total in MB, the speed in KB/s and the task id.
        /// </summary>
        public bool DownloadFile(DownloadRequestEntity downloadReqEntity, string saveDir, string fileName, Action<double, long, double, string> progress)
        {
            CancellationToken token = downloadReqEntity.CancelToken?.Token ?? CancellationToken.None;
            if (token.IsCancellationRequested)
            {
                return false;
            }
            Directory.CreateDirectory(saveDir);
            Stopwatch watch = Stopwatch.StartNew();
            EventHandler<DownloadingInfoEventArgs> report = (sender, e) =>
            {
                while (downloadReqEntity.IsSuspend && !token.IsCancellationRequested)
                {
                    Thread.Sleep(200);
                }
                progress?.Invoke(e.CurrentProgressInPercent, e.TotalSizeInKiB / 1024, e.CurrentSizeInKiB / Math.Max(watch.Elapsed.TotalSeconds, 0.001), e.TaskId);
            };
            DownloadingCallback += report;
            try
            {
                using (token.Register(Stop))
                {
                    return Download(downloadReqEntity.TaskId, downloadReqEntity.Url, Path.Combine(saveDir, fileName));
                }
            }
            finally
            {
                DownloadingCallback -= report;
            }
        }

        public bool DownloadFile(string downloadUrl, string savePath)
        {
            return Download(downloadUrl, savePath);
        }
    }

    /// <summary>
    /// Progress of one download; the total and the percent are 0 when the server sends no length.
    /// </summary>
    public class DownloadingInfoEventArgs : EventArgs
    {
        public string TaskId { get; set; }

        public long CurrentSizeInKiB { get; set; }

        public long TotalSizeInKiB { get; set; }

        public double CurrentProgressInPercent { get; set; }
    }
}
