/*
 * Carries the settings that Download reads besides the URL: where to save, whether to resume, the
 * expected size, and an id that is copied into every progress report.
 */
namespace calriVio.Internet.NetworkToolkit.HttpBase.Model
{
    public class DownloadReqData
    {
        private bool continueLoad;
        public bool ContinueLoad
        {
            get { return continueLoad; }
            set { continueLoad = value; }
        }

        private string savePath;
        public string SavePath
        {
            get { return savePath; }
            set { savePath = value; }
        }

        /// <summary>
        /// Download uses this value as the end of the Range header and as TotalSize, and never
        /// compares it with the response.
        /// </summary>
        private long fileSize;
        public long FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }
        private string taskId;

        public string TaskId
        {
            get { return taskId; }
            set { taskId = value; }
        }
    }
}
