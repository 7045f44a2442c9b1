/*
 * Carries one photo record: an integer key, a UUID string, two decimal timestamps and a file name,
 * each a plain field-backed property with no validation or conversion.
 */
namespace calriVio.Core.iPhoneData.Parsers.iTunesCDB.Sync
{
    public class PhotoInfo
    {
        #region
        private int _photoKeys;
        public int PhotoKeys
        {
            get { return _photoKeys; }
            set { _photoKeys = value; }
        }

        private string _photoUUID;
        public string PhotoUUID
        {
            get { return _photoUUID; }
            set { _photoUUID = value; }
        }

        /// <summary>
        /// Timestamps are held as decimal rather than DateTime, so any conversion happens
        /// elsewhere; both read 0 until set.
        /// </summary>
        private decimal _createDate;
        public decimal CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }

        private decimal _modificationDate;
        public decimal ModificationDate
        {
            get { return _modificationDate; }
            set { _modificationDate = value; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so reading it before assignment yields ""
        /// unlike PhotoUUID.
        /// </summary>
        private string _fileName = "";
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        #endregion
    }
}
