namespace calriVio.Core.GoogleManage.DriveApi.model
{
    /// <summary>
    /// Which page to list: FileId names the folder or album, Limit is the page size and
    /// NextPageToken the previous page's NextPage (null for the first page).
    /// </summary>
    public class PageQuery
    {
        public string FileId { get; set; }

        public int Limit { get; set; }

        public string NextPageToken { get; set; }
    }
}
