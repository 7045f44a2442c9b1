/*
 * Holds the display and download state of one photo or video item, wrapping a PhotoRecordModel.
 * RequestOffset and RecordName read through PhotoRecord, so PhotoRecord must be set before they
 * are read. The parameterless constructor leaves it null. The other members are plain settable
 * values for file names, sizes, dimensions, dates, the thumbnail and tip display. FullDownloadURL
 * and ImageWH derive their values from other members.
 */
using System;
using System.Text;
using System.Windows.Media.Imaging;
using calriVio.Core.iCloudManage.Models;
using System.Windows;
using calriVio.Utilities;

namespace calriVio.Core.iCloud.Models
{
    public class iCloudPhotoItemModel
    {
        public PhotoRecordModel PhotoRecord { get; set; }

        /// <summary>
        /// Read-only pass-through to the wrapped record, so it reflects later changes to that
        /// record.
        /// </summary>
        public int RequestOffset
        {
            get
            {
                return PhotoRecord.RequestOffset;
            }
        }
        private int _photoID;
        public int PhotoID
        {
            get { return _photoID; }
            set { _photoID = value; }
        }

        private bool _isVideo;
        public bool IsVideo
        {
            get { return _isVideo; }
            set { _isVideo = value; }
        }
        public string RecordName
        {
            get { return PhotoRecord.recordName; }
        }

        public string FileName { get; set; }

        private string _fullName = "";
        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }


        public string OriginalDownloadURL { get; set; }

        /// <summary>
        /// Returns OriginalDownloadURL while no full URL has been set or the set value is empty.
        /// </summary>
        private string _fullDownloadURL = "";
        public string FullDownloadURL
        {
            get
            {
                if (string.IsNullOrEmpty(_fullDownloadURL))
                {
                    return OriginalDownloadURL;
                }
                return _fullDownloadURL;
            }
            set { _fullDownloadURL = value; }
        }

        private string _fileNameNoExtension = "";
        public string FileNameNoExtension
        {
            get { return _fileNameNoExtension; }
            set { _fileNameNoExtension = value; }
        }

        private string _fileExtension = "";
        public string FileExtension
        {
            get { return _fileExtension; }
            set { _fileExtension = value; }
        }
        /// <summary>
        /// Display size defaults to 110 by 110, while the original dimensions start at 0 until set.
        /// </summary>
        private double _photoWidth = 110;
        public double PhotoWidth
        {
            get { return _photoWidth; }
            set { _photoWidth = value; }
        }

        private double _photoHeight = 110;
        public double PhotoHeight
        {
            get { return _photoHeight; }
            set { _photoHeight = value; }
        }

        private double _orgWidth = 0;
        public double OrgWidth
        {
            get { return _orgWidth; }
            set { _orgWidth = value; }
        }

        private double _orgHeigth = 0;
        public double OrgHeigth
        {
            get { return _orgHeigth; }
            set { _orgHeigth = value; }
        }

        /// <summary>
        /// FileSize and FullFileSize are separate values, so one can be known while the other is
        /// still 0.
        /// </summary>
        private string _filePath;
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        private long _fileSize;
        public long FileSize
        {
            get { return _fileSize; }
            set { _fileSize = value; }
        }

        private long _fullFileSize;
        public long FullFileSize
        {
            get { return _fullFileSize; }
            set { _fullFileSize = value; }
        }

        private long _dateTimeSpan;
        public long DateTimeSpan
        {
            get { return _dateTimeSpan; }
            set { _dateTimeSpan = value; }
        }

        private DateTime? _createDateTime;
        public DateTime? CreateDateTime
        {
            get { return _createDateTime; }
            set { _createDateTime = value; }
        }

        private string _createDate;
        public string CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }

        /// <summary>
        /// IsLoadedThumbnail is a flag kept next to PhotoThumbSource; setting one does not update
        /// the other.
        /// </summary>
        private bool _isLoadedThumbnail;
        public bool IsLoadedThumbnail
        {
            get { return _isLoadedThumbnail; }
            set { _isLoadedThumbnail = value; }
        }
        private BitmapSource _photoThumbSource;
        public BitmapSource PhotoThumbSource
        {
            get { return _photoThumbSource; }
            set { _photoThumbSource = value; }
        }

        private byte[] _imgDataByte;
        public byte[] ImgDataByte
        {
            get { return _imgDataByte; }
            set { _imgDataByte = value; }
        }
        #region tipImage
        private BitmapSource _tipImage;
        public BitmapSource TipImage
        {
            get { return _tipImage; }
            set { _tipImage = value; }
        }

        private string _tipsContent = "";
        public string TipsContent
        {
            get { return _tipsContent; }
            set { _tipsContent = value; }
        }

        /// <summary>
        /// The getter always builds the text from OrgWidth and OrgHeigth, e.g. 4032 and 3024 give
        /// "4032×3024"; fractional sizes are formatted with the current culture.
        /// </summary>
        private string _imageWH = "";
        public string ImageWH
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(OrgWidth);
                sb.Append("×");
                sb.Append(OrgHeigth);
                return sb.ToString();
            }
            set { _imageWH = value; }
        }

        /// <summary>
        /// Defaults to false until a caller sets it.
        /// </summary>
        private bool _isDownloadSuccess;
        public bool IsDownloadSuccess
        {
            get { return _isDownloadSuccess; }
            set { _isDownloadSuccess = value; }
        }
        #endregion

        /// <summary>
        /// Leaves PhotoRecord null, so RequestOffset and RecordName cannot be read until it is
        /// assigned.
        /// </summary>
        public iCloudPhotoItemModel()
        {

        }

        /// <summary>
        /// Keeps a reference to the given record, so later changes to it show through RequestOffset
        /// and RecordName.
        /// </summary>
        public iCloudPhotoItemModel(PhotoRecordModel photoRecordModel)
        {
            PhotoRecord = photoRecordModel;

        }


    }
}
