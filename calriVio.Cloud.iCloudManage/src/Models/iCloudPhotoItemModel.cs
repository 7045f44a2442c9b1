/*
 * Gathers one photo's state in a single mutable object: the PhotoRecordModel it was built from,
 * file naming and size details, two width/height pairs, creation time, thumbnail and tip images,
 * and raw image bytes. RecordName and RequestOffset read straight through PhotoRecord, and
 * FullDownloadURL falls back to OriginalDownloadURL. PhotoRecord and the URLs therefore need to be
 * assigned before those properties are read. Apart from these and ImageWH, every property just
 * stores and returns a value.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Media.Imaging;

namespace calriVio.Cloud.iCloudManage.Models
{
    public class iCloudPhotoItemModel
    {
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

        /// <summary>
        /// Reads PhotoRecord.recordName directly. It throws NullReferenceException when PhotoRecord
        /// is null, as it is after the parameterless constructor.
        /// </summary>
        public string RecordName
        {
            get { return this.PhotoRecord.recordName; }
        }

        public PhotoRecordModel PhotoRecord
        {
            get;
            set;
        }

        private string _fullName = "";
        public string FullName
        {
            get { return _fullName; }
            set { _fullName = value; }
        }

        private string _fullDownloadURL = "";

        public string OriginalDownloadURL
        {
            get;
            set;
        }

        /// <summary>
        /// Returns OriginalDownloadURL while the backing field is null or empty. For example, with
        /// OriginalDownloadURL "a" and nothing set, this yields "a". After setting "b" it yields
        /// "b", and setting "" again brings back "a".
        /// </summary>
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

        public string FileName
        {
            get;
            set;
        }

        /// <summary>
        /// PhotoWidth and PhotoHeight start at 110 rather than 0 until something assigns them.
        /// </summary>
        private double _photoWidth = 110;

        public double PhotoWidth
        {
            get { return _photoWidth; }
            set
            {
                _photoWidth = value;
            }
        }

        private double _photoHeight = 110;

        public double PhotoHeight
        {
            get { return _photoHeight; }
            set { _photoHeight = value; }
        }

        /// <summary>
        /// Passes through PhotoRecord.RequestOffset, which is outside the serialized contract, so
        /// it is 0 unless code set it on the record. A null PhotoRecord throws here as well.
        /// </summary>
        public int RequestOffset
        {
            get
            {
                return this.PhotoRecord.RequestOffset;
            }
        }

        /// <summary>
        /// OrgWidth and OrgHeigth are separate from PhotoWidth and PhotoHeight and start at 0.
        /// ImageWH is built from these two.
        /// </summary>
        private double _orgWidth;
        public double OrgWidth
        {
            get { return _orgWidth; }
            set { _orgWidth = value; }
        }
        private double _orgHeigth;

        public double OrgHeigth
        {
            get { return _orgHeigth; }
            set { _orgHeigth = value; }
        }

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

        /// <summary>
        /// CreateDateTime and CreateDate are each stored as given. Nothing here keeps the nullable
        /// DateTime and the string in step.
        /// </summary>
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

        private string _tipsContent = "";

        public string TipsContent
        {
            get { return _tipsContent; }
            set { _tipsContent = value; }
        }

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

        private string _imageWH = "";

        /// <summary>
        /// Builds the text on every read from OrgWidth, a multiplication sign and OrgHeigth,
        /// formatted with the current culture. For example, OrgWidth 4032 and OrgHeigth 3024 give
        /// "4032×3024", and before they are set it gives "0×0".
        /// </summary>
        public string ImageWH
        {
            get
            {
                StringBuilder sbr = new StringBuilder();
                sbr.Append(OrgWidth);
                sbr.Append("×");
                sbr.Append(OrgHeigth);
                return sbr.ToString();
            }
            set { _imageWH = value; }
        }

        private BitmapSource _tipImage;

        public BitmapSource TipImage
        {
            get { return _tipImage; }
            set { _tipImage = value; }
        }

        /// <summary>
        /// Leaves PhotoRecord null, so RecordName and RequestOffset must not be read until it is
        /// assigned.
        /// </summary>
        public iCloudPhotoItemModel()
        { }
        public iCloudPhotoItemModel(PhotoRecordModel photoRecordModel)
        {
            this.PhotoRecord = photoRecordModel;
        }

        private bool _isDownloadSuccess;

        public bool IsDownloadSuccess
        {
            get { return _isDownloadSuccess; }
            set { _isDownloadSuccess = value; }
        }

    }
}
