/*
 * Holds the apps found in a backup and their files. Each AppModel carries a name, key, icon and a
 * FilesList of AppFileModel entries, and each file carries its own Appkey, name, sizes, path and
 * type. Apps and files both start selected.
 */
using System.Collections.Generic;
namespace calriVio.Core.Backup.Model.AppDataModel 
{
    /// <summary>
    /// APP模型
    /// </summary>
    public class AppModel
    {
        /// <summary>
        /// Nullable and starts true; null gives a third state besides true and false.
        /// </summary>
        private bool? _isSelected = true;

        public bool? IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        private string _appkey = "";
        public string Appkey
        {
            get { return _appkey; }
            set { _appkey = value; }
        }

        private string _appName = "";
        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }


        /// <summary>
        /// Raw icon bytes; starts null until set.
        /// </summary>
        private byte[] _appIcon;

        /// <summary>
        /// App图标
        /// </summary>
        public byte[] AppIcon
        {
            get { return _appIcon; }
            set { _appIcon = value; }
        }

        /// <summary>
        /// Starts empty, not null, so files can be added to a new app directly.
        /// </summary>
        private List<AppFileModel> _filesList = new List<AppFileModel>();
        public List<AppFileModel> FilesList
        {
            get { return _filesList; }
            set { _filesList = value; }
        }
    }

    /// <summary>
    /// AppFile模型
    /// </summary>
    public class AppFileModel
    {

        /// <summary>
        /// A plain bool, unlike AppModel.IsSelected, so a file is only ever selected or not.
        /// </summary>
        private bool _isSelected = true;

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        private string _appkey = "";
        public string Appkey
        {
            get { return _appkey; }
            set { _appkey = value; }
        }

        private string _fileName = "";
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// FileSize is a string while AppSize below is a long; nothing here keeps the two
        /// consistent.
        /// </summary>
        private string _fileSize = "";
        public string FileSize
        {
            get { return _fileSize; }
            set { _fileSize = value; }
        }

        private long _appSize;

        public long AppSize
        {
            get { return _appSize; }
            set { _appSize = value; }
        }

        private string _filePath = "";

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        /// <summary>
        /// Starts as AppType.Other until a reader sets a specific type.
        /// </summary>
        private AppType _fileType = AppType.Other;

        public AppType FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }

    }
}
