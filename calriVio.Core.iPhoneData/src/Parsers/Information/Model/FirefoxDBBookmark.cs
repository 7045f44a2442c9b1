/*
 * Plain model for one row read by FirefoxBookmarkDbReader: its row id as Key, plus title, folder
 * flag and url.
 */
using System.Data.SQLite;

namespace calriVio.Core.iPhoneData.Parsers.Information.Model
{
    public class FirefoxDBBookmark
    {
        #region fields
        /// <summary>
        /// Key is the row id that GetFolderBookmarks takes to list this folder's contents.
        /// </summary>
        private int _key;
        private string _name;
        private bool _isFolder;
        /// <summary>
        /// Url stays null for folders, because the reader sets it only for bookmark rows.
        /// </summary>
        private string _url;
        #endregion

        #region properties
        public int Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public bool IsFolder
        {
            get
            {
                return _isFolder;
            }
            set
            {
                _isFolder = value;
            }
        }

        public string Url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }
        #endregion
    }
}
