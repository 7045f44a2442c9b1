/*
 * Holds chats read from a third-party messenger's backup database. KikChatModel keeps a chat with
 * its messages in MsgModelList, each KikMessageModel owns one KikAttachModel, and KikGroupModel
 * holds group details. Properties are thin wrappers over private fields whose initializers set the
 * defaults. Four KikMessageModel properties carry PropertyMapping, whose MatchName names the
 * database column to pair with; in two cases that column name differs from the property name.
 */
using System.Collections.Generic;

namespace calriVio.Core.Backup.Model.AppDataModel
{
    /// <summary>
    /// Declares no members.
    /// </summary>
    public class KikModel
    {
    }

    public class KikChatModel
    {
        /// <summary>
        /// a_ZPK and b_ZPK back A_ZPK and B_ZPK; both read 0 until set.
        /// </summary>
        private int a_ZPK;
        private int b_ZPK;
        private bool _isDeleted;
        private int _zTYPE;
        private int _zunRead;
        /// <summary>
        /// Kept as a decimal and returned unchanged by ZLastUpdated.
        /// </summary>
        private decimal _zLastupdated;
        private string _zLastMessage = "";
        private int _zuserType;
        private string _zname = "";
        private string _zpictureUrl = "";

        /// <summary>
        /// Reads 0 until set.
        /// </summary>
        private int _chatUser;
        public int ChatUser
        {
            get { return _chatUser; }
            set { _chatUser = value; }
        }

        /// <summary>
        /// Backs ChatImage further down. It is separate from ZPictureUrl, and both start empty.
        /// </summary>
        private string _chatImage = "";
        public int A_ZPK
        {
            get { return a_ZPK; }
            set { a_ZPK = value; }
        }

        public int B_ZPK
        {
            get { return b_ZPK; }
            set { b_ZPK = value; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        public int ZTYPE
        {
            get { return _zTYPE; }
            set { _zTYPE = value; }
        }

        public int ZUnRead
        {
            get { return _zunRead; }
            set { _zunRead = value; }
        }

        public decimal ZLastUpdated
        {
            get { return _zLastupdated; }
            set { _zLastupdated = value; }
        }

        public string ZLastMessage
        {
            get { return _zLastMessage; }
            set { _zLastMessage = value; }
        }

        public int ZUserType
        {
            get { return _zuserType; }
            set { _zuserType = value; }
        }

        public string ZNAME
        {
            get { return _zname; }
            set { _zname = value; }
        }

        public string ZPictureUrl
        {
            get { return _zpictureUrl; }
            set { _zpictureUrl = value; }
        }

        public string ChatImage
        {
            get { return _chatImage; }
            set { _chatImage = value; }
        }

        /// <summary>
        /// Starts empty, so messages can be added to a new chat directly.
        /// </summary>
        private List<KikMessageModel> _msgModelList = new List<KikMessageModel>();

        public List<KikMessageModel> MsgModelList
        {
            get { return _msgModelList; }
            set { _msgModelList = value; }
        }
    }

    /// <summary>
    /// One message row. Unlike the chat and group classes, it derives from DataBaseModel.
    /// </summary>
    public class KikMessageModel : DataBaseModel
    {
        private int _zpk;

        /// <summary>
        /// Starts at -1 rather than 0 until a row sets it.
        /// </summary>
        private int _messageUser = -1;

        private string _messageSender = "";

        private int _zcontentType;

        private int _zsendStatus;

        private decimal _ztimeStamp;

        private int _zchat;

        private int _zsender;

        private string _zid = "";

        private string _msgText = "";

        /// <summary>
        /// Each new message gets its own empty KikAttachModel, so MsgAttachment stays non-null
        /// unless a caller sets it to null.
        /// </summary>
        private KikAttachModel _msgAttachment = new KikAttachModel();
        public int ZPK
        {
            get { return _zpk; }
            set { _zpk = value; }
        }
        /// <summary>
        /// Tagged with ZUSER as its matching column, while the property itself is named
        /// MessageUser.
        /// </summary>
        [PropertyMapping(MatchName = "ZUSER")]
        public int MessageUser
        {
            get { return _messageUser; }
            set { _messageUser = value; }
        }

        public string MessageSender
        {
            get { return _messageSender; }
            set { _messageSender = value; }
        }

        public int ZContentType
        {
            get { return _zcontentType; }
            set { _zcontentType = value; }
        }

        public int ZSendStatus
        {
            get { return _zsendStatus; }
            set { _zsendStatus = value; }
        }

        /// <summary>
        /// Tagged with ZTIMESTAMP; the value is a decimal, like the timestamps in the chat and
        /// group classes.
        /// </summary>
        [PropertyMapping(MatchName = "ZTIMESTAMP")]
        public decimal ZTimeStamp
        {
            get { return _ztimeStamp; }
            set { _ztimeStamp = value; }
        }

        /// <summary>
        /// ZChat carries no mapping attribute, nor do ZPK, MessageSender, ZContentType, ZSendStatus
        /// and ZID.
        /// </summary>
        public int ZChat
        {
            get { return _zchat; }
            set { _zchat = value; }
        }

        /// <summary>
        /// Tagged with ZTYPE, not a sender column, so matching by MatchName pairs ZSender with the
        /// ZTYPE column.
        /// </summary>
        [PropertyMapping(MatchName = "ZTYPE")]
        public int ZSender
        {
            get { return _zsender; }
            set { _zsender = value; }
        }

        public string ZID
        {
            get { return _zid; }
            set { _zid = value; }
        }

        /// <summary>
        /// Tagged with ZBODY; the text starts as an empty string.
        /// </summary>
        [PropertyMapping(MatchName = "ZBODY")]
        public string MsgText
        {
            get { return _msgText; }
            set { _msgText = value; }
        }

        public KikAttachModel MsgAttachment
        {
            get { return _msgAttachment; }
            set { _msgAttachment = value; }
        }
    }

    /// <summary>
    /// Group details: id, creation time, contact name and picture status. None of its properties
    /// carry a mapping attribute.
    /// </summary>
    public class KikGroupModel
    {
        private int _zid;

        private decimal _zcreatedTime;

        private string _contactName = "";

        private string _zpictureStatus = "";
        public int ZID
        {
            get { return _zid; }
            set { _zid = value; }
        }

        public decimal ZCreatedTime
        {
            get { return _zcreatedTime; }
            set { _zcreatedTime = value; }
        }

        public string ContactName
        {
            get { return _contactName; }
            set { _contactName = value; }
        }

        public string ZPictureStatus
        {
            get { return _zpictureStatus; }
            set { _zpictureStatus = value; }
        }
    }

    /// <summary>
    /// Attachment details for one message: message id, three paths, title, size, two type codes and
    /// raw bytes.
    /// </summary>
    public class KikAttachModel
    {
        private string _attachMsgId = "";
        private string _attachLocalPath = "";
        private string _attachPath = "";
        private string _attachThumbPath = "";
        private string _attachTitle = "";
        private long _attachFileSize;
        /// <summary>
        /// _attachType and _attacFileType back two separate codes, AttachType and AttachFileType;
        /// setting one never changes the other.
        /// </summary>
        private int _attachType;
        /// <summary>
        /// Raw bytes that start null, unlike the string fields, which start empty.
        /// </summary>
        private byte[] _attachByte;

        private int _attacFileType;

        public string AttachMsgId
        {
            get { return _attachMsgId; }
            set { _attachMsgId = value; }
        }

        public string AttachLocalPath
        {
            get { return _attachLocalPath; }
            set { _attachLocalPath = value; }
        }

        public string AttachPath
        {
            get { return _attachPath; }
            set { _attachPath = value; }
        }

        public string AttachThumbPath
        {
            get { return _attachThumbPath; }
            set { _attachThumbPath = value; }
        }

        public string AttachTitle
        {
            get { return _attachTitle; }
            set { _attachTitle = value; }
        }

        public long AttachFileSize
        {
            get { return _attachFileSize; }
            set { _attachFileSize = value; }
        }

        public int AttachType
        {
            get { return _attachType; }
            set { _attachType = value; }
        }

        public byte[] AttachByte
        {
            get { return _attachByte; }
            set { _attachByte = value; }
        }

        public int AttachFileType
        {
            get { return _attacFileType; }
            set { _attacFileType = value; }
        }
    }
}
