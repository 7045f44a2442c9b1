namespace calriVio.DB.Viber.Model
{
    /// <summary>
    /// Viber 消息结构
    /// </summary>
    public class ViberMessageModel
    {
        /// <summary>
        /// 联系人索引
        /// </summary>
        private int _phoneNumberIndex;
        /// <summary>
        /// 联系人索引
        /// </summary>
        public int PhoneNumberIndex
        {
            get { return _phoneNumberIndex; }
            set { _phoneNumberIndex = value; }
        }
        /// <summary>
        /// 选中
        /// </summary>
        private bool? _isSelected = true;
        /// <summary>
        /// 选中
        /// </summary>
        public bool? IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        /// <summary>
        /// 消息行Id
        /// </summary>
        private int _rowId;
        /// <summary>
        /// 消息行Id
        /// </summary>
        public int RowId
        {
            get { return _rowId; }
            set { _rowId = value; }
        }

        public bool IsRevoverChecked { get; set; }
        /// <summary>
        /// Derived from TextState on every read and never stored, so changing TextState changes the
        /// direction at once.
        /// </summary>
        public bool IsSend { get { return GetIsSend(); } }

        private bool GetIsSend()
        {
            // States are matched exactly and are case-sensitive. "received" and any unlisted or
            // null state count as incoming. The four outgoing states listed here count as sent.
            switch (this.TextState)
            {
                case "received": return false;
                case "send": return true;
                case "sending": return true;
                case "delivered": return true;
                case "pendingNotSent": return true;
                default: break;
            }
            return false;
        }


        /// <summary>
        /// 点赞的数量
        /// </summary>
        private int _likeCount;
        /// <summary>
        /// 点赞的数量
        /// </summary>
        public int LikeCount
        {
            get { return _likeCount; }
            set { _likeCount = value; }
        }

        /// <summary>
        /// 消息的点赞类型
        /// </summary>
        private int _likeType;
        /// <summary>
        /// 消息的点赞类型
        /// </summary>
        public int LikeType
        {
            get { return _likeType; }
            set { _likeType = value; }
        }
        /// <summary>
        /// 内容
        /// </summary>
        private string _msgText = "";
        /// <summary>
        /// 内容
        /// </summary>
        public string MsgText
        {
            get { return _msgText; }
            set { _msgText = value; }
        }
        /// <summary>
        /// 时间 CF 时间轴格式
        /// </summary>
        private double _msgDate;
        /// <summary>
        /// 时间 CF 时间轴格式
        /// </summary>
        public double MsgDate
        {
            get { return _msgDate; }
            set { _msgDate = value; }
        }
        /// <summary>
        /// 消息时间
        /// </summary>
        private string _msgDateStr = "";
        /// <summary>
        /// 消息时间
        /// </summary>
        public string MsgDateStr
        {
            get { return _msgDateStr; }
            set { _msgDateStr = value; }
        }

        /// <summary>
        /// 消息时间
        /// </summary>
        private string _msgDateText = "";
        /// <summary>
        /// 消息时间
        /// </summary>
        public string MsgDateText
        {
            get { return _msgDateText; }
            set { _msgDateText = value; }
        }

        /// <summary>
        /// 消息通话时间
        /// </summary>
        private int _mesageCallCount;
        /// <summary>
        /// 消息通话时间
        /// </summary>
        public int MesageCallCount
        {
            get { return _mesageCallCount; }
            set { _mesageCallCount = value; }
        }
        /// <summary>
        /// 消息通话类型
        /// </summary>
        private string _mesageCallType;
        /// <summary>
        /// 消息通话类型
        /// </summary>
        public string MesageCallType
        {
            get { return _mesageCallType; }
            set { _mesageCallType = value; }
        }
        /// <summary>
        /// 消息类型
        /// </summary>
        private string _mesageSystemType;
        /// <summary>
        /// 消息类型
        /// </summary>
        public string MesageSystemType
        {
            get { return _mesageSystemType; }
            set { _mesageSystemType = value; }
        }

        //sent delivered read deleted edited
        private string _textState;
        //sent delivered read deleted edited
        public string TextState
        {
            get { return _textState; }
            set { _textState = value; }
        }

        /// <summary>
        /// 附件Id
        /// </summary>
        private int _attachmentId;
        /// <summary>
        /// 附件Id
        /// </summary>
        public int AttachmentId
        {
            // Any value other than -1 turns IsHasAttachments on. Setting -1 afterwards does not
            // turn the flag back off, so set the flag directly if it must be cleared.
            get { return _attachmentId; }
            set
            {
                _attachmentId = value;
                if (_attachmentId != -1)
                {
                    _isHasAttachments = true;
                }
            }
        }

        /// <summary>
        /// 是否含有附件
        /// </summary>
        private bool _isHasAttachments;
        /// <summary>
        /// 是否含有附件
        /// </summary>
        public bool IsHasAttachments
        {
            get { return _isHasAttachments; }
            set { _isHasAttachments = value; }
        }

        /// <summary>
        /// 附件模型
        /// </summary>
        private ViberAttachmentModel _attachmentList;
        /// <summary>
        /// 附件模型
        /// </summary>
        public ViberAttachmentModel AttachmentModel
        {
            get { return _attachmentList; }
            set { _attachmentList = value; }
        }
        /// <summary>
        /// 分享的内容 
        /// </summary>
        public string MetaData { get; internal set; }
        /// <summary>
        /// 文件类型
        /// </summary>
        public string AttType { get; set; }
    }
}
