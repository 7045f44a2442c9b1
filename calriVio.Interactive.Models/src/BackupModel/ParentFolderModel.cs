/*
 * Describes a folder by its full path, with an optional reference to another instance as its
 * parent so folders can form a chain upward, plus a numeric creation time. The display name is
 * derived from the path.
 */
using System.IO;
namespace calriVio.Interactive.Models.BackupModel
{
    public class ParentFolderModel
    {
        private string _folderName = null;
        private ParentFolderModel _parentFolder = null;
        private double _createTime = 0;

        public ParentFolderModel()
        {

        }
        public ParentFolderModel(string backupItem)
        {
            FolderPath = backupItem;
        }
        public string FolderPath
        {
            get { return _folderName; }
            set { _folderName = value; }
        }

        public string FolderName
        {
            // Computed on every read, e.g. "D:\Backup\Item1" gives "Item1"; a path ending in a
            // separator gives an empty string and a null path gives null.
            get { return Path.GetFileName(_folderName) ; }
        }
        public ParentFolderModel ParentFolder
        {
            get { return _parentFolder; }
            set { _parentFolder = value; }
        }

        public double CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
    }
}
