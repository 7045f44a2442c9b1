/*
 * Holds one cloud photo album for display and export: the record it was built from, the names used
 * to label, query and file it, its photo count, and its normal and selected thumbnails. ExportToPC
 * reads KeyName to name the export folder, and QueryName, QueryType and AlbumCount to re-read the
 * album's photos when a download link has expired. All state is plain get/set storage with no
 * validation.
 */
using calriVio.Core.iCloudManage.Models;
using static calriVio.Core.iCloudManage.Models.iCloudPhotoAlbumRecords.BatchRecords;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;

namespace calriVio.Core.iCloud.CloudDataManage
{
    public class AlbumPhoto
    {
        #region Field

        /// <summary>
        /// Source record; the constructor stores whatever it is given, including null.
        /// </summary>
        public AlbumRecordModel AlbumRecordItem;

        public string _albumImgSourceKey = "";

        public string _albumSelImgSourceKey = "";

        public string _albumNameKey="";

        private bool _isAddEnable;
        private string _albumName = "";
        private string _queryName = "";
        private string _keyName = "";
        private int _sortType;
        private string _queryType = "";
        private int _albumCount;
        private BitmapSource _albumImgSource;
        private BitmapSource _albumSelImgSource;
        private bool _isListItemEnable;
        private bool _isCustomAlbum;

        #endregion

        #region  构造函数
        public AlbumPhoto(AlbumRecordModel albumRecordModel) 
        {
            AlbumRecordItem = albumRecordModel;
        }
        #endregion

        #region  Peroperty

        /// <summary>
        /// Read-only view of the record's recordName; it is null when no record was supplied, and
        /// that null is what the export start trace then shows.
        /// </summary>
        public string RecordName 
        {
            get 
            {
                if (null != AlbumRecordItem)
                {
                    return AlbumRecordItem.recordName;
                }
                return null;
            }
        }


        /// <summary>
        /// UpdateDownloadUrl finds cached photo lists by comparing this value with the name it is
        /// passed.
        /// </summary>
        public string AlbumName
        {
            get { return _albumName; }
            set { _albumName = value; }
        }


        /// <summary>
        /// 相册在iCloud Web端的名称，用于查询
        /// </summary>
        public string QueryName
        {
            // Passed with QueryType and AlbumCount into ReadPhotosData when ExportToPC re-reads
            // the album after a link expires.
            get { return _queryName; }
            set { _queryName = value; }
        }


        /// <summary>
        /// 相册是否允许添加照片
        /// </summary>
        public bool IsAddEnable { get => _isAddEnable; set => _isAddEnable = value; }

        /// <summary>
        /// Used as the export sub-folder name and as the album title and RelativePath prefix in
        /// CreteUniversalPhoto, where the value "Video" marks every photo in the album as a video.
        /// </summary>
        public string KeyName { get => _keyName; set => _keyName = value; }
     

        public int SortType { get => _sortType; set => _sortType = value; }


        /// <summary>
        /// QueryType
        /// </summary>
        public string QueryType { get => _queryType; set => _queryType = value; }


        /// <summary>
        /// 计数文本
        /// </summary>
        public int AlbumCount { get => _albumCount; set => _albumCount = value; }


        /// <summary>
        /// 显示的图片源文件
        /// </summary>
        public BitmapSource AlbumImgSource { get => _albumImgSource; set => _albumImgSource = value; }

        /// <summary>
        /// 选中时的图片源文件
        /// </summary>
        public BitmapSource AlbumSelImgSource { get => _albumSelImgSource; set => _albumSelImgSource = value; }

        public bool IsListItemEnable { get => _isListItemEnable; set => _isListItemEnable = value; }

        /// <summary>
        /// 是否为自定义相册
        /// </summary>
        public bool IsCustomAlbum { get => _isCustomAlbum; set => _isCustomAlbum = value; }

        #endregion
    }
}
