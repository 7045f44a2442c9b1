/*
 * Holds one book entry read from a Books.plist dictionary, one property per catalogue key, so the
 * rebuilt target catalogue can reuse it by persistent ID.
 */
using System;

namespace calriVio.Core.iPhoneData.Transfer.MediaTrans
{
    public class BookPlistModel
    {
        public String Album
        {
            get;
            set;
        }

        public String Artist
        {
            get;
            set;
        }

        public String Extension
        {
            get;
            set;
        }

        public String Genre
        {
            get;
            set;
        }

        /// <summary>
        /// Filled from the Has Artwork key; false when the key is absent or its value is null.
        /// </summary>
        public bool HasArtwork
        {
            get;
            set;
        }

        public bool IsProtected
        {
            get;
            set;
        }

        public String Kind
        {
            get;
            set;
        }

        public String MIMEType
        {
            get;
            set;
        }

        public String Name
        {
            get;
            set;
        }

        public String PackageHash
        {
            get;
            set;
        }

        public String Path
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as a string, so lookups compare it with the string form of a track's ID.
        /// </summary>
        public String PersistentID
        {
            get;
            set;
        }

        public String PublisherUniqueID
        {
            get;
            set;
        }
    }
}
