/*
 * Request body for registering uploaded bytes as media items. Each NewMediaItemsItem pairs a
 * description with the upload token that the final upload chunk returned.
 */
using System.Collections.Generic;

namespace calriVio.Core.GoogleManage.Model.photo
{
    public class SimpleMediaItem
    {
        public string uploadToken { get; set; }
    }

    public class NewMediaItemsItem
    {
        public string description { get; set; }
        public SimpleMediaItem simpleMediaItem { get; set; }
    }

    public class GooglePhotoCreateMediaReqData
    {
        public List<NewMediaItemsItem> newMediaItems { get; set; }
    }
}
