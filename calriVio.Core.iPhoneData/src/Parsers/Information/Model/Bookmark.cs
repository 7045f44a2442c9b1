/*
 * Models one bookmark or bookmark folder as a tree: a folder holds child Bookmark objects, and
 * every node keeps a list of parent keys. The IsFolder setter also sets the record entity name.
 * ChildCount walks the tree to count leaf bookmarks. Clone copies a whole subtree. GetBookmarkKey
 * produces a random GUID-shaped key for new entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.Core.iPhoneData.Parsers.Information.Model
{
    /// <summary>
    /// The model of bookmark
    /// </summary>
    public class Bookmark
    {
        #region fields
        /// <summary>
        /// key 
        /// </summary>
        private string _key = "";

        /// <summary>
        /// url of bookmark
        /// </summary>
        private string _url = "";

        /// <summary>
        /// name of bookmark
        /// </summary>
        private string _name = "";

        /// <summary>
        /// order of items in folder
        /// </summary>
        private long _position;

        /// <summary>
        /// name of recordEntity
        /// </summary>
        private string _recordEntityName;

        /// <summary>
        /// weather this's a folder
        /// </summary>
        private bool _isFolder;

        /// <summary>
        /// keys of parents
        /// </summary>
        private List<string> _parentKeys = new List<string>();


        /// <summary>
        /// children bookmarks
        /// </summary>
        private List<Bookmark> _children = new List<Bookmark>();
        #endregion

        #region methods
        public Bookmark()
        {

        }

        /// <summary>
        /// Get bookmark key
        /// </summary>
        /// <returns></returns>
        public static string GetBookmarkKey()
        {
            string key = "";
            byte[] b = new byte[16];
            // Fills 16 random bytes, none of which is zero, so the hex pair 00 never appears in
            // the key. BitConverter writes them as dash-separated pairs, and the dashes are then
            // stripped to leave 32 uppercase hex digits.
            new System.Security.Cryptography.RNGCryptoServiceProvider().GetNonZeroBytes(b);
            key = BitConverter.ToString(b).Replace("-", "");
            // Inserts dashes at indexes 8, 13, 18 and 23, each counted after the earlier
            // insertions. This gives a 36-character key in the 8-4-4-4-12 layout of a GUID.
            for (int i = 8; i < 24; i += 5)
            {
                key = key.Insert(i, "-");
            }
            return key;
        }
        #endregion

        #region properties

        public string Key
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

        public long Position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }

        public string RecordEntityName
        {
            get
            {
                return _recordEntityName;
            }
            set
            {
                _recordEntityName = value;
            }
        }

        /// <summary>
        /// Setting IsFolder overwrites RecordEntityName with either the folder or the bookmark
        /// entity name, so any value assigned to RecordEntityName earlier is lost.
        /// </summary>
        public bool IsFolder
        {
            get
            {
                return _isFolder;
            }
            set
            {
                _isFolder = value;
                if (_isFolder)
                {
                    _recordEntityName = "com.apple.bookmarks.Folder";
                }
                else
                {
                    _recordEntityName = "com.apple.bookmarks.Bookmark";
                }
            }
        }

        public List<string> ParentKeys
        {
            get
            {
                return _parentKeys;
            }
            set
            {
                _parentKeys = value;
            }
        }

        public List<Bookmark> Children
        {
            get
            {
                return _children;
            }
            set
            {
                _children = value;
            }
        }

        /// <summary>
        /// Counts leaf bookmarks, not direct children. A non-folder counts as 1 and a folder sums
        /// its children, so an empty folder counts 0. For example, a folder holding two bookmarks
        /// and a subfolder with one bookmark gives 3.
        /// </summary>
        public int ChildCount
        {
            get
            {
                int count = 0;
                if (this.IsFolder)
                {
                    count = this.Children.Sum(p => p.ChildCount);
                }
                else
                {
                    count++;
                }
                return count;
            }
        }

        public bool IsFavorate
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Makes a deep copy: children are cloned recursively, and parent keys are copied into the
        /// clone's own list. The initializer assigns IsFolder after RecordEntityName, so the
        /// clone's entity name is always the one IsFolder derives. IsFavorate is not copied and
        /// stays false.
        /// </summary>
        public static Bookmark Clone(Bookmark source)
        {
            Bookmark bm = new Bookmark() { Key = source.Key, Name = source.Name, RecordEntityName = source.RecordEntityName, IsFolder = source.IsFolder, Url = source.Url, Position = source.Position };
            bm.ParentKeys.AddRange(source.ParentKeys);
            source.Children.ForEach(p =>
                {
                    bm.Children.Add(Clone(p));
                }
                );
            return bm;
        }
    }
}
