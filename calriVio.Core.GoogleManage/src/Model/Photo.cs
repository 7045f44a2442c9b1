/*
 * Holds the JSON shape of one media-item listing page. PhotoListData wraps the items and the next
 * page token; each MediaItemsItem carries its addresses, MIME type, file name and MediaMetadata;
 * Photo holds camera details. The property names match the JSON keys exactly, which is how the
 * deserializer fills them.
 */
using System.Collections.Generic;

namespace calriVio.Core.GoogleManage.Model
{
    public class Photo
    {
        public string cameraMake { get; set; }
        public string cameraModel { get; set; }
        public long focalLength { get; set; }
        public double apertureFNumber { get; set; }
        public long isoEquivalent { get; set; }
    }

    public class MediaMetadata
    {
        public string creationTime { get; set; }
        public string width { get; set; }
        public string height { get; set; }
        public Photo photo { get; set; }
    }

    public class MediaItemsItem
    {
        public string id { get; set; }
        public string productUrl { get; set; }
        public string baseUrl { get; set; }
        public string mimeType { get; set; }
        public MediaMetadata mediaMetadata { get; set; }
        public string filename { get; set; }
    }

    public class PhotoListData
    {
        public List<MediaItemsItem> mediaItems { get; set; }
        public string nextPageToken { get; set; }
    }
}
