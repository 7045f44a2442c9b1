namespace calriVio.Core.GoogleManage.DriveApi.model
{
    public class AlbumData
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string CoverUrl { get; set; }

        /// <summary>
        /// Number of items in the album.
        /// </summary>
        public long Count { get; set; }
    }
}
