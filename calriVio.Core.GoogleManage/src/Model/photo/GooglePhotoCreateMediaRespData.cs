/*
 * Response shape of the media-item registration call. newMediaItemResults holds one entry per
 * requested item, each with its upload token, a Status message and the created MediaItem. This
 * MediaMetadata is separate from the one in the parent namespace and carries no photo details.
 */
using System.Collections.Generic;

namespace calriVio.Core.GoogleManage.Model.photo
{
    public class Status
    {
        public string message { get; set; }
    }

    public class MediaMetadata
    {
        public string creationTime { get; set; }
        public string width { get; set; }
        public string height { get; set; }
    }

    public class MediaItem
    {
        public string id { get; set; }
        public string productUrl { get; set; }
        public string mimeType { get; set; }
        public MediaMetadata mediaMetadata { get; set; }
        public string filename { get; set; }
    }

    public class NewMediaItemResultsItem
    {
        public string uploadToken { get; set; }
        public Status status { get; set; }
        public MediaItem mediaItem { get; set; }
    }

    public class GooglePhotoCreateMediaRespData
    {
        public List<NewMediaItemResultsItem> newMediaItemResults { get; set; }
    }
}
