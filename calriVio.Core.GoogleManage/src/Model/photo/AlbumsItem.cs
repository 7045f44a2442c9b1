namespace calriVio.Core.GoogleManage.Model.photo
{
    /// <summary>
    /// One album of the album listing JSON; the property names are its keys.
    /// </summary>
    public class AlbumsItem
    {
        public string id { get; set; }
        public string title { get; set; }
        public string coverPhotoBaseUrl { get; set; }
        public long mediaItemsCount { get; set; }
    }
}
