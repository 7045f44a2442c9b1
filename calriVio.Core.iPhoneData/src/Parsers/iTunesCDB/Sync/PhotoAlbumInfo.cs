/*
 * Holds one album row: an integer key, the album name, a photo UUID string and an integer kind,
 * each set and read independently with no checks.
 */
namespace calriVio.Core.iPhoneData.Parsers.iTunesCDB.Sync
{
    public class PhotoAlbumInfo
    {
        #region properties
        private int _zkey;
        public int Zkey
        {
            get { return _zkey; }
            set { _zkey = value; }
        }

        private string _albumName;
        public string AlbumName
        {
            get { return _albumName; }
            set { _albumName = value; }
        }
        #endregion

        /// <summary>
        /// Kept outside the properties region but built the same way; it stays null until assigned.
        /// </summary>
        private string _photoUUID;
        public string PhotoUUID
        {
            get { return _photoUUID; }
            set { _photoUUID = value; }
        }

        private int _albumKIND;
        public int AlbumKIND
        {
            get { return _albumKIND; }
            set { _albumKIND = value; }
        }


    }
}
