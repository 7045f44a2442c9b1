namespace calriVio.DB.Viber.Model
{
    /// <summary>
    /// Viber附件模型
    /// </summary>
    public class ViberAttachmentModel
    {
        /// <summary>
        /// 消息ID
        /// </summary>
        private int _msgID;
        /// <summary>
        /// 消息ID
        /// </summary>
        public int MsgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }

        /// <summary>
        /// 附件ID
        /// </summary>
        private int _rowID;
        /// <summary>
        /// 附件ID
        /// </summary>
        public int RowID
        {
            get { return _rowID; }
            set { _rowID = value; }
        }

        /// <summary>
        /// 文件名
        /// </summary>
        private string _attZNAME = "";
        /// <summary>
        /// 文件名
        /// </summary>
        public string AttZNAME
        {
            get { return _attZNAME; }
            set { _attZNAME = value; }
        }

        /// <summary>
        /// 附件大小（字节为单位）
        /// </summary>
        private long _attaFileSize;
        /// <summary>
        /// 附件大小（字节为单位）
        /// </summary>
        public long AttaFileSize
        {
            get { return _attaFileSize; }
            set { _attaFileSize = value; }
        }
        /// <summary>
        /// 视频和记录时长
        /// </summary>
        private double _attaVideoDuration;
        /// <summary>
        /// 视频和记录时长
        /// </summary>
        public double AttaVideoDuration
        {
            get { return _attaVideoDuration; }
            set { _attaVideoDuration = value; }
        }
        /// <summary>
        /// 附件类型
        /// </summary>
        private string _mimeType;
        /// <summary>
        /// 附件类型
        /// </summary>
        public string MimeType
        {
            get { return _mimeType; }
            set { _mimeType = value; }
        }
        /// <summary>
        /// 传输状态
        /// </summary>
        private string _transferState;
        /// <summary>
        /// 传输状态
        /// </summary>
        public string TransferState
        {
            get { return _transferState; }
            set { _transferState = value; }
        }

        /// <summary>
        /// 备份路径
        /// </summary>
        private string _attaBackupPath = "";
        /// <summary>
        /// 备份路径
        /// </summary>
        public string AttaBackupPath
        {
            get { return _attaBackupPath; }
            set { _attaBackupPath = value; }
        }

        /// <summary>
        /// 真实路径-某些附件可能直接存在了数据库中。内容不为Null
        /// </summary>
        private string _attaTruePath = "";
        /// <summary>
        /// 真实路径-某些附件可能直接存在了数据库中。内容不为Null
        /// </summary>
        public string AttaTruePath
        {
            get { return _attaTruePath; }
            set { _attaTruePath = value; }
        }
        /// <summary>
        /// 下载再路径
        /// </summary>
        private string _attaDownloadPath = "";
        /// <summary>
        /// 下载再路径
        /// </summary>
        public string AttaDownloadPath
        {
            get { return _attaDownloadPath; }
            set { _attaDownloadPath = value; }
        }
        /// <summary>
        /// 缓存路径
        /// </summary>
        private string _attCachePath = "";
        /// <summary>
        /// 缓存路径
        /// </summary>
        public string AttCachePath
        {
            get { return _attCachePath; }
            set { _attCachePath = value; }
        }
        /// <summary>
        /// 此类型为百度云存储附件中的路径
        /// </summary>
        public string AttFileName { get; set; }
        /// <summary>
        /// 云存储的唯一标识
        /// </summary>
        private string _attPhotoLibUUID = "";
        /// <summary>
        /// 云存储的唯一标识
        /// </summary>
        public string AttPhotoLibUUID
        {
            // Keeps only the text before the first '/'. For example, "ABC-123/L0/001" is stored as
            // "ABC-123". Null or empty input is ignored, so the previous value is kept.
            get { return _attPhotoLibUUID; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int slashIndex = value.IndexOf('/');
                    _attPhotoLibUUID = slashIndex >= 0 ? value.Substring(0, slashIndex) : value;
                }
            }
        }
        /// <summary>
        /// 预览图路径 -- 真实内容不为Null
        /// </summary>
        private string _attaThumbPath = "";
        /// <summary>
        /// 预览图路径 -- 真实内容不为Null
        /// </summary>
        public string AttaThumbPath
        {
            get { return _attaThumbPath; }
            set { _attaThumbPath = value; }
        }

        /// <summary>
        /// 预览图目录 -- 真实内容不为Null
        /// </summary>
        private string _attaThumbnailDirectory = "";
        /// <summary>
        /// 预览图目录 -- 真实内容不为Null
        /// </summary>
        public string AttaThumbnailDirectory
        {
            get { return _attaThumbnailDirectory; }
            set { _attaThumbnailDirectory = value; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        private string _attachTitle = "";
        /// <summary>
        /// 标题
        /// </summary>
        public string AttachTitle
        {
            get { return _attachTitle; }
            set { _attachTitle = value; }
        }

        /// <summary>
        /// 选中
        /// </summary>
        private bool _isSelected = true;
        /// <summary>
        /// 选中
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }
    }
}
