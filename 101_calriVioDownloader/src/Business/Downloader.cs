using System;
using System.Diagnostics;
using System.Net;

namespace calriVio.Downloader.Business
{
    /// <summary>
    /// Fetches one file from a URL to a path on disk.
    /// </summary>
    public class Downloader
    {
        /// <summary>
        /// Writes the file at url to savePath, replacing what is there. False, logged, when it
        /// fails.
        /// </summary>
        public bool Download(string url, string savePath)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, savePath);
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("download <" + url + "> failed: " + ex.Message);
                return false;
            }
        }
    }
}
