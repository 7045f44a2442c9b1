namespace calriVio.Core.GoogleManage.DriveApi.model
{
    /// <summary>
    /// A cloud item to download from DownloadUrl into the file SavePath.
    /// </summary>
    public class DownloadRequest
    {
        public string DownloadUrl { get; set; }

        public string SavePath { get; set; }
    }
}
