/*
 * Holds the descriptive fields of one file in a cloud drive listing as plain get/set properties,
 * each backed by a private field declared at the end of the class. The type has no serialization
 * attributes and no logic, so the code that fills it decides how incoming values map onto these
 * properties. Folder entities collect instances of this class in their FileItemsList.
 */
using System;

namespace calriVio.Core.iCloudManage.Models
{
    /// <summary>
    /// 代表云文件目录中一个文件的信息
    /// </summary>
    public class IMBiCloudDriveFileEntity
    {
        public string Drivewsid
        {
            get { return _drivewsid; }
            set { _drivewsid = value; }
        }

        public string Docwsid
        {
            get { return _docwsid; }
            set { _docwsid = value; }
        }

        public string Zone
        {
            get { return _zone; }
            set { _zone = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string Etag
        {
            get { return _etag; }
            set { _etag = value; }
        }
        public string ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }
        public string DateModified
        {
            get { return _dateModified; }
            set { _dateModified = value; }
        }
        /// <summary>
        /// Size is a long, so values above Int32.MaxValue (2,147,483,647) fit without overflow; it
        /// reads 0 until set.
        /// </summary>
        public long Size
        {
            get { return _size; }
            set { _size = value; }
        }
        public string Extension
        {
            get { return _extension; }
            set { _extension = value; }
        }
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// MaxDepth is stored as a string, not a number, so callers must parse it before comparing
        /// depths.
        /// </summary>
        public string MaxDepth
        {
            get { return _maxDepth; }
            set { _maxDepth = value; }
        }
        public string[] SupportedExtensions
        {
            get { return _supportedExtensions; }
            set { _supportedExtensions = value; }
        }
        public int NumberOfItems
        {
            get { return _numberOfItems; }
            set { _numberOfItems = value; }
        }



        /// <summary>
        /// String fields start as empty strings, so a property read before any set returns ""
        /// rather than null; assigning null through a setter still stores null.
        /// </summary>
        private string _drivewsid = "";
        private string _docwsid = "";
        private string _zone = "";
        private string _name = "";
        private string _etag = "";
        private string _parentId = "";
        private string _dateModified = "";
        private long _size = 0;
        private string _extension = "";
        private string _type = "";
        private string _maxDepth = "";
        /// <summary>
        /// Unlike the other reference fields, SupportedExtensions starts as null, so check it
        /// before iterating.
        /// </summary>
        private string[] _supportedExtensions = null;
        private int _numberOfItems = 0;
    }
}
