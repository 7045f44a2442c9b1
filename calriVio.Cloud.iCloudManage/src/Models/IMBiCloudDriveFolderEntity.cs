/*
 * Describes one folder of a cloud drive listing together with the file entities it contains. It
 * repeats the per-item fields of the file entity, adds ParentName, leaves out SupportedExtensions,
 * and exposes FileItemsList as the collection of contained IMBiCloudDriveFileEntity objects. Code
 * that builds a folder sets the scalar properties and appends file entities to FileItemsList.
 */
using System;
using System.Collections.Generic;

namespace calriVio.Core.iCloudManage.Models
{
    /// <summary>
    /// 代表云文件目录文件夹的一些信息
    /// </summary>
    public class IMBiCloudDriveFolderEntity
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
        /// <summary>
        /// ParentName has no counterpart in the file entity; it starts as an empty string like the
        /// other text fields.
        /// </summary>
        public string ParentName
        {
            get { return _parentName; }
            set { _parentName = value; }
        }
        public string DateModified
        {
            get { return _dateModified; }
            set { _dateModified = value; }
        }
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
        public string MaxDepth
        {
            get { return _maxDepth; }
            set { _maxDepth = value; }
        }
        /// <summary>
        /// NumberOfItems is an independent int and is not updated when FileItemsList changes, so
        /// the two can disagree.
        /// </summary>
        public int NumberOfItems
        {
            get { return _numberOfItems; }
            set { _numberOfItems = value; }
        }
        /// <summary>
        /// 云文件目录文件夹里的文件对象列表
        /// </summary>
        public List<IMBiCloudDriveFileEntity> FileItemsList
        {
            get { return _fileItemsList; }
            set { _fileItemsList = value; }
        }


        /// <summary>
        /// Text fields default to empty strings and numeric fields to 0, so an unfilled folder
        /// reads as blank rather than null.
        /// </summary>
        private string _drivewsid = "";
        private string _docwsid = "";
        private string _zone = "";
        private string _name = "";
        private string _etag = "";
        private string _parentId = "";
        private string _parentName = "";
        private string _dateModified = "";
        private long _size = 0;
        private string _extension = "";
        private string _type = "";
        private string _maxDepth = "";
        private int _numberOfItems = 0;
        /// <summary>
        /// The list is created with the object, so callers can Add to FileItemsList right away; the
        /// setter can still replace it with another list or with null.
        /// </summary>
        private List<IMBiCloudDriveFileEntity> _fileItemsList = new List<IMBiCloudDriveFileEntity>();
    }
}
