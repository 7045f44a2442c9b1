/*
 * An album of the photo sync list that goes to the device's sync host: its name, kind, UUID and the
 * UUIDs of its photos.
 */
using System.Collections.Generic;

namespace calriVio.Core.Sync.Model.SyncPlist
{
    public class SyncPhotoAlbumModel
    {
        public int AlbumKey { get; set; }
        public string AlbumName { get; set; } = "";
        public string AlbumUUID { get; set; } = "";
        public AlbumType AlbumType { get; set; } = AlbumType.UserAlbum;
        public bool IsAvailable { get; set; } = true;
        public List<string> Child { get; set; } = new List<string>();
    }

    /// <summary>Album kinds of the sync list (the "subclass" value sent for each album).</summary>
    public enum AlbumType
    {
        UserAlbum = 2,
        MyPhotoStreamAlbum = 1000
    }
}
