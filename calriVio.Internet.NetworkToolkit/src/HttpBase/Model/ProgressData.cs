namespace calriVio.Internet.NetworkToolkit.HttpBase.Model
{
    /// <summary> 任务的状态  </summary>
    public enum TaskState { waiting, running, pause, failed, cancel, succeed }

    /// <summary>
    /// Download progress passed to onProgress. The same instance is reused for every callback.
    /// </summary>
    public class ProgressData
    {
        private string taskId;
        public string TaskId
        {
            get { return taskId; }
            set { taskId = value; }
        }

        /// <summary>
        /// Counts the bytes in the file, including those already on disk when resuming.
        /// </summary>
        private long received;
        public long Received
        {
            get { return received; }
            set { received = value; }
        }

        /// <summary>
        /// Copied from DownloadReqData.FileSize; it is 0 if that value was never set.
        /// </summary>
        private long totalSize;
        public long TotalSize
        {
            get { return totalSize; }
            set { totalSize = value; }
        }

        private TaskState state;
        public TaskState State
        {
            get { return state; }
            set { state = value; }
        }
    }
}
