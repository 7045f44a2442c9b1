using System.Collections.Generic;
using System.Threading;

namespace calriVio.Internet.NetworkToolkit
{
    /// <summary>
    /// One file to fetch from the phone: requestUrl is saved as fileName in the folder exportUrl
    /// (or the export's target folder when exportUrl is empty).
    /// </summary>
    public class ExportRequestEntity
    {
        public string fileName { get; set; }

        /// <summary>
        /// Bytes, as the phone listed them.
        /// </summary>
        public long fileSize { get; set; }

        public string requestUrl { get; set; }

        public string ip { get; set; }

        public string exportUrl { get; set; }
    }

    /// <summary>
    /// One local file (sourceUrl) to send to the phone at requestUrl, with its form attributes.
    /// </summary>
    public class ImportRequestEntity
    {
        public string requestUrl { get; set; }

        public string ip { get; set; }

        public string sourceUrl { get; set; }

        public Dictionary<string, string> attributes { get; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// The control state of one running transfer: the owner sets IsSuspend to hold it (and
    /// signals AutoReset to wake it) and cancels cts to stop it.
    /// </summary>
    public class TaskModel
    {
        public CancellationTokenSource cts { get; set; }

        public int TransferDataType { get; set; }

        public AutoResetEvent AutoReset { get; set; }

        public bool IsSkip { get; set; }

        public bool IsSuspend { get; set; }
    }

    /// <summary>
    /// Created by the import path of the phone commands, which calls nothing on it: the files
    /// themselves go through ImportAndroidUtils.
    /// </summary>
    public class UploadFileUtil
    {
    }
}
