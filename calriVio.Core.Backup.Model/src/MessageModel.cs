/*
 * Holds one message within a conversation: text, subject, dates, delivery and read state, service,
 * sender handle and the attachments in AttachmentList. The fields at the top back the wrapper
 * properties one to one, so their initializers set what a new message reports. The auto-properties
 * after AttachmentList, from reply_to_guid through PayLoadData, start null. AttributedBody,
 * message_summary_info and PayLoadData hold raw bytes that this class never reads into anything.
 */
using System;
using System.Collections.Generic;

namespace calriVio.Core.Backup.Model
{
    /// <summary>
    /// 消息模型  
    /// </summary>
    [Serializable]
    public class MessageModel : DataBaseModel
    {
        /// <summary>
        /// Strings start empty, not null; the exceptions are _cacheRoomNames, _attributedBody and
        /// _attachmentInfoDic, which start null.
        /// </summary>
        private string _phoneNumber = "";
        private string _shotDateTime = "";
        private string _sendDateTime = "";
        /// <summary>
        /// Nullable and starts true, so a new message is selected; null gives a third state besides
        /// true and false.
        /// </summary>
        private bool? _isSelected = true;
        private int _rowId;
        private string _msgText = "";
        private int _handleId;
        private int _targetChatId;
        private string _subject = "";
        /// <summary>
        /// Nullable, so a message without a group date holds null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _groupMsgDate;
        private long _msgDate;
        private string _msgDateStr = "";
        private long _msgReadDate;
        private long _textMsgSize;
        private string _msgDateText = "";
        private string _msgReadDateText = "";
        private bool _isTextMedia;
        private bool _isHeartImg;
        private bool _isBalloonUrl;
        /// <summary>
        /// _isDelivered, _isFinished and _isRead are ints that start at 1, while _isSent and
        /// _isFromMe start at 0.
        /// </summary>
        private int _isDelivered = 1;
        private int _isFinished = 1;
        private bool _isAttachments;
        private int _isRead = 1;
        private int _isSent;
        private string _service = "";
        private int _isFromMe;
        private string _cacheRoomNames;
        private byte[] _attributedBody;
        private bool _isDeleteData;
        private Dictionary<string, object> _attachmentInfoDic;
        private string _madridHandle = "";
        private string _address = "";
        /// <summary>
        /// Starts as an empty list, so attachments can be added without a null check until a caller
        /// replaces it.
        /// </summary>
        private List<AttachmentModel> _attachmentList = new List<AttachmentModel>();
        private long _madridDateDelivered;

        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set { _phoneNumber = value; }
        }

        public string ShotDateTime
        {
            get { return _shotDateTime; }
            set { _shotDateTime = value; }
        }

        public string SendDateTime
        {
            get { return _sendDateTime; }
            set { _sendDateTime = value; }
        }

        public bool? IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        public int RowId
        {
            get { return _rowId; }
            set { _rowId = value; }
        }

        public string MsgText
        {
            get { return _msgText; }
            set { _msgText = value; }
        }

        public int HandleId
        {
            get { return _handleId; }
            set { _handleId = value; }
        }

        public int TargetChatId
        {
            get { return _targetChatId; }
            set { _targetChatId = value; }
        }

        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        public DateTime? GroupMsgDate
        {
            get { return _groupMsgDate; }
            set { _groupMsgDate = value; }
        }

        /// <summary>
        /// MsgDate and MsgReadDate are raw longs. MsgDateStr, MsgDateText and MsgReadDateText are
        /// separate strings, and nothing here keeps them in step with the numbers.
        /// </summary>
        public long MsgDate
        {
            get { return _msgDate; }
            set { _msgDate = value; }
        }

        public string MsgDateStr
        {
            get { return _msgDateStr; }
            set { _msgDateStr = value; }
        }

        public long MsgReadDate
        {
            get { return _msgReadDate; }
            set { _msgReadDate = value; }
        }

        /// <summary>
        /// 模型的大小
        /// </summary>
        public long TextMsgSize
        {
            get { return _textMsgSize; }
            set { _textMsgSize = value; }
        }

        public string MsgDateText
        {
            get { return _msgDateText; }
            set { _msgDateText = value; }
        }

        public string MsgReadDateText
        {
            get { return _msgReadDateText; }
            set { _msgReadDateText = value; }
        }

        public bool IsTextMedia
        {
            get { return _isTextMedia; }
            set { _isTextMedia = value; }
        }

        public bool IsHeartImg
        {
            get { return _isHeartImg; }
            set { _isHeartImg = value; }
        }

        public bool IsBalloonUrl
        {
            get { return _isBalloonUrl; }
            set { _isBalloonUrl = value; }
        }

        /// <summary>
        /// An int rather than a bool, starting at 1 for a new message.
        /// </summary>
        public int IsDelivered
        {
            get { return _isDelivered; }
            set { _isDelivered = value; }
        }

        /// <summary>
        /// 判断消息是否成功完成
        /// </summary>
        public int IsFinished
        {
            get { return _isFinished; }
            set { _isFinished = value; }
        }

        /// <summary>
        /// Set on its own and never derived from AttachmentList, so the flag and the list can
        /// disagree.
        /// </summary>
        public bool IsAttachments
        {
            get { return _isAttachments; }
            set { _isAttachments = value; }
        }

        public int IsRead
        {
            get { return _isRead; }
            set { _isRead = value; }
        }

        public int IsSent
        {
            get { return _isSent; }
            set { _isSent = value; }
        }

        public string Service
        {
            get { return _service; }
            set { _service = value; }
        }

        /// <summary>
        /// An int rather than a bool, starting at 0.
        /// </summary>
        public int IsFromMe
        {
            get { return _isFromMe; }
            set { _isFromMe = value; }
        }

        public string CacheRoomNames
        {
            get { return _cacheRoomNames; }
            set { _cacheRoomNames = value; }
        }

        /// <summary>
        /// Raw bytes kept as read; starts null.
        /// </summary>
        public byte[] AttributedBody
        {
            get { return _attributedBody; }
            set { _attributedBody = value; }
        }

        /// <summary>
        /// 判断是否是OPD数据Delete
        /// </summary>
        public bool IsDeleteData
        {
            // Starts false until a reader sets it.
            get { return _isDeleteData; }
            set { _isDeleteData = value; }
        }

        /// <summary>
        /// 附件信息URL AttachmentInfo
        /// </summary>
        public Dictionary<string, object> AttachmentInfoDic
        {
            // Starts null, unlike AttachmentList, so a caller must create the dictionary before
            // adding entries.
            get { return _attachmentInfoDic; }
            set { _attachmentInfoDic = value; }
        }

        /// <summary>
        /// A long like the other dates, starting at 0.
        /// </summary>
        public long MadridDateDelivered
        {
            get { return _madridDateDelivered; }
            set { _madridDateDelivered = value; }
        }

        public string MadridHandle
        {
            get { return _madridHandle; }
            set { _madridHandle = value; }
        }

        /// <summary>
        /// 获取或设置Address属性
        /// </summary>
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// 获取或设置AttachmentList属性
        /// </summary>
        public List<AttachmentModel> AttachmentList
        {
            get { return _attachmentList; }
            set { _attachmentList = value; }
        }

        ///Data File Info

        /// <summary>
        /// 获得或设置reply_to_guid属性
        /// </summary>
        public string reply_to_guid { get; set; }

        /// <summary>
        /// 获得或设置message_summary_info属性
        /// </summary>
        public byte[] message_summary_info { get; set; }

        /// <summary>
        /// 获得或设置expire_state属性
        /// </summary>
        public long? expire_state { get; set; }

        /// <summary>
        /// 获得或设置is_expirable属性
        /// </summary>
        public long? is_expirable { get; set; }

        /// <summary>
        /// 获得或设置 is_audio_message 属性
        /// </summary>
        public long? is_audio_message { get; set; }

        /// <summary>
        /// Balloon主运行的Extension ID
        /// </summary>
        public string BalloonBundleId { get; set; }

        /// <summary>
        /// Raw bytes with no initializer; stays null until assigned.
        /// </summary>
        public byte[] PayLoadData { get; set; }

        /// <summary>
        /// A public field rather than a property. It starts true, so every new message reads true
        /// here until it is set false.
        /// </summary>
        public bool isInsert = true;

    }
}
