namespace calriVio.Core.GoogleManage.DriveApi.model
{
    /// <summary>
    /// A local file to upload: Path is read, FileName is the name it gets in the cloud and
    /// FileSize its length in bytes.
    /// </summary>
    public class UploadRequest
    {
        public string TaskId { get; set; }

        public string Path { get; set; }

        public string FileName { get; set; }

        public long FileSize { get; set; }
    }
}
