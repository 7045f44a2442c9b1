/*
 * Groups photos queued for syncing under one target album, identified by an album key and name
 * pair; PhotoOperateInfo.AddSyncPhotos creates one per distinct pair and appends photos to
 * PhotoLists.
 */
using calriVio.Core.iPhoneData.Parsers.iTunesCDB.Sync;
using System.Collections.Generic;


namespace calriVio.Core.iPhoneData.Parsers.Photo
{
    public class PhotoSyncModel
    {
        private int _albumKey = 0;
        public int AlbumKey
        {
            get { return _albumKey; }
            set { _albumKey = value; }
        }

        private string _albumName = "";
        public string AlbumName
        {
            get { return _albumName; }
            set { _albumName = value; }
        }
        /// <summary>
        /// Starts as an empty list, so photos can be appended right after construction.
        /// </summary>
        private List<PhotoModel> _photoLists = new List<PhotoModel>();
        public List<PhotoModel> PhotoLists
        {
            get { return _photoLists; }
            set { _photoLists = value; }
        }
    }
}
