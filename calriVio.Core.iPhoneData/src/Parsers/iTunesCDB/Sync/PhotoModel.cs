/*
 * Describes one photo to sync: its path and whether that path is local, asset id, album title,
 * file name, creation time and coordinates. Defaults let callers tell unset values apart from real
 * ones.
 */
using System;

namespace calriVio.Core.iPhoneData.Parsers.iTunesCDB.Sync
{
    public class PhotoModel
    {
        private string _photoPath;
        public string PhotoPath
        {
            get { return _photoPath; }
            set { _photoPath = value; }
        }

        /// <summary>
        /// Defaults to false until a caller marks the path as local.
        /// </summary>
        public bool IsLocalPath { get; set; }

        private string _assetId;
        public string AssetId
        {
            get { return _assetId; }
            set { _assetId = value; }
        }

        /// <summary>
        /// AlbumTitle and FileName default to empty strings, while PhotoPath and AssetId start
        /// null.
        /// </summary>
        private string _albumTitle = "";
        public string AlbumTitle
        {
            get { return _albumTitle; }
            set { _albumTitle = value; }
        }

        private string _fileName = "";
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Defaults to the local time when the object is built.
        /// </summary>
        private DateTime _createDateTime = DateTime.Now;
        public DateTime CreateDateTime
        {
            get { return _createDateTime; }
            set { _createDateTime = value; }
        }

        /// <summary>
        /// Positive infinity marks an unset coordinate, so a real latitude of 0 stays
        /// distinguishable; check it with double.IsPositiveInfinity.
        /// </summary>
        public double Latitude { get; set; } = double.PositiveInfinity;

        /// <summary>
        /// Uses the same unset marker as Latitude, so each coordinate can be missing on its own.
        /// </summary>
        public double Longitude { get; set; } = double.PositiveInfinity;
    }
}
