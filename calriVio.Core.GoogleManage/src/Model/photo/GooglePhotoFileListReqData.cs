namespace calriVio.Core.GoogleManage.Model.photo
{
    /// <summary>
    /// Search body that lists one album's items a page at a time; the property names are its JSON
    /// keys.
    /// </summary>
    public class GooglePhotoFileListReqData
    {
        public string albumId { get; set; }
        public int pageSize { get; set; }
        public string pageToken { get; set; }
    }
}
