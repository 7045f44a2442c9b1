/*
 * Holds one message conversation read from a backup: contact names, chat and handle identifiers,
 * participants and every message in MsgModelList. Each property is a thin accessor over a private
 * field declared at the end of the class, so the initializers there are what a new chat reports.
 * The lists start empty rather than null, but their setters accept any value, null included.
 */
using System;
using System.Collections.Generic;

namespace calriVio.Core.Backup.Model
{
    /// <summary>
    /// 会话模型  
    /// </summary>
    [Serializable]
    public class SMSChatModel : DataBaseModel
    {
        /// <summary>
        /// 是否是和Android --> iOS 的短信
        /// </summary>
        public bool IsFromAndroid { get; set; }

        /// <summary>
        /// 是否是群发 
        /// </summary>
        public bool? IsGroupMsg
        {
            // Nullable, so the flag has three states. It starts as false, not null, and becomes
            // null only by explicit assignment.
            get { return _isGroupMsg; }
            set { _isGroupMsg = value; }
        }

        public string ContactName
        {
            get { return _contactName; }
            set { _contactName = value; }
        }

        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }

        public string MiddName
        {
            get { return _middName; }
            set { _middName = value; }
        }

        /// <summary>
        /// Starts true until a reader clears it.
        /// </summary>
        public bool IsNewDate
        {
            get { return _isNewDate; }
            set { _isNewDate = value; }
        }

        /// <summary>
        /// Starts at long.MinValue, so any real message date compares greater than the value of an
        /// untouched chat.
        /// </summary>
        public long LastMsgDate
        {
            get { return _lastMsgDate; }
            set { _lastMsgDate = value; }
        }

        /// <summary>
        /// RowId and iMessageRowRowId both start at -1 until a row sets them.
        /// </summary>
        public int RowId
        {
            get { return _rowId; }
            set { _rowId = value; }
        }

        public int iMessageRowRowId
        {
            get { return _iMessageRowId; }
            set { _iMessageRowId = value; }
        }

        public string GroupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }

        public string ChatGuid
        {
            get { return _chatGuid; }
            set { _chatGuid = value; }
        }

        public string HandleId
        {
            get { return _handleId; }
            set { _handleId = value; }
        }

        public string HandleService
        {
            get { return _handleService; }
            set { _handleService = value; }
        }

        public string AccountLogin
        {
            get { return _accountLogin; }
            set { _accountLogin = value; }
        }

        public string CacheRoomNames
        {
            get { return _cacheRoomNames; }
            set { _cacheRoomNames = value; }
        }

        public byte[] ImageBytes
        {
            get { return _imageBytes; }
            set { _imageBytes = value; }
        }

        /// <summary>
        /// 群组名称
        /// </summary>
        public string ChatIdentifier
        {
            get { return _chatIdentifier; }
            set { _chatIdentifier = value; }
        }

        /// <summary>
        /// Starts at -1 rather than 0 until a row supplies a style.
        /// </summary>
        public Int32 ChatStyle
        {
            get { return _chatStyle; }
            set { _chatStyle = value; }
        }

        /// <summary>
        /// 设置 AddressList 列表
        /// </summary>
        public List<string> AddressList
        {
            get { return _addressList; }
            set { _addressList = value; }
        }

        /// <summary>
        /// Participants and ImageBytes keep the raw bytes as stored; this class decodes neither.
        /// </summary>
        public byte[] Participants
        {
            get { return _participants; }
            set { _participants = value; }
        }

        public string Country
        {
            get { return _country; }
            set { _country = value; }
        }

        /// <summary>
        /// Starts as an empty list, so messages can be added to a new chat without a null check
        /// until a caller replaces it.
        /// </summary>
        public List<MessageModel> MsgModelList
        {
            get { return _msgModelList; }
            set { _msgModelList = value; }
        }

        /// <summary>
        /// Starts true, so a chat counts as SMS unless a reader sets it otherwise.
        /// </summary>
        public bool IsSMS
        {
            get { return _isSMS; }
            set { _isSMS = value; }
        }

        /// <summary>
        /// Like AddressList, starts as an empty list.
        /// </summary>
        public List<string> ConcateList
        {
            get { return _concateList; }
            set { _concateList = value; }
        }

        /// <summary>
        /// The four auto-properties from here on have no field in the list below; Orig_GroupID and
        /// Properties start null, and the two longs start at 0.
        /// </summary>
        public string Orig_GroupID { get; set; }

        public long Successful_query { get; set; }

        public long Is_Filter { get; set; }

        public byte[] Properties { get; set; }

        /// <summary>
        /// Backing storage for the properties above. Most string fields start as empty strings,
        /// while _cacheRoomNames, _chatIdentifier, _imageBytes and _participants start null.
        /// </summary>
        private bool? _isGroupMsg = false;
        private string _contactName = "";
        private string _firstName = "";
        private string _lastName = "";
        private string _middName = "";
        private bool _isNewDate = true;
        private long _lastMsgDate = long.MinValue;
        private int _rowId = -1;
        private int _iMessageRowId = -1;
        private string _groupId = "";
        private string _chatGuid = "";
        private string _handleId = "";
        private string _handleService = "";
        private string _accountLogin = "";
        private string _cacheRoomNames;
        private byte[] _imageBytes;
        private string _chatIdentifier;
        private int _chatStyle = -1;
        private List<string> _addressList = new List<string>();
        private byte[] _participants;
        private string _country = "";
        private List<MessageModel> _msgModelList = new List<MessageModel>();
        private bool _isSMS = true;
        private List<string> _concateList = new List<string>();
    }
}
