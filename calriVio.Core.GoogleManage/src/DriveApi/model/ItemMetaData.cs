namespace calriVio.Core.GoogleManage.DriveApi.model
{
    /// <summary>
    /// One cloud item (a photo, video or file) as a listing or an upload gives it.
    /// </summary>
    public class ItemMetaData
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string MimeType { get; set; }

        /// <summary>
        /// As the service gives it, e.g. "2019-05-01T10:20:30Z".
        /// </summary>
        public string CreateTime { get; set; }

        public string ThumbnailUrl { get; set; }

        public string DownloadUrl { get; set; }

        /// <summary>
        /// Bytes; 0 when the listing does not give it.
        /// </summary>
        public long Size { get; set; }
    }
}
