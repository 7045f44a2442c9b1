/*
 * Holds one message: key, status, raw type number, group event type, session, sender flag, dates,
 * sender and receiver identifiers, text, size and one attachment. MessageType turns the raw
 * MsgType into MessageTypeEnum. ChatSessionModel reads MsgType, MsgText and MsgAttachMedia to
 * build its preview, matching its LastMsgId against ZPK.
 */
namespace calriVio.DB.WhatsApp.Model
{
    public class WAMessageModel
    {
        #region section -- member --
        private int _zpk = 0;
        private int _msgStatus = 0;
        private int _msgType = 0;
        private int _groupEventType = 0;
        private MessageTypeEnum _messageType;
        private int _chatSession = 0;
        private int _isFromMe = 0;
        private int _attachmentItem = 0;
        private double _msgDate = 0;
        private decimal _msgSentDate = 0;
        private long _messageSize;

        private string _fromJID = "";
        private string _toJID = "";
        private string _pushName = "";
        private string _stanzaID = "";
        private string _msgText = "";

        private WAmessageAttachModel _msgAttachList = new WAmessageAttachModel();
        #endregion

        #region section -- property --
        public int ZPK
        {
            get { return _zpk; }
            set { _zpk = value; }
        }
        public int MsgStatus
        {
            get { return _msgStatus; }
            set { _msgStatus = value; }
        }
        public int MsgType
        {
            get { return _msgType; }
            set { _msgType = value; }
        }
        public int GroupEventType
        {
            get { return _groupEventType; }
            set { _groupEventType = value; }
        }
        /// <summary>
        /// The checks run in order: 15 maps straight to the enum, 11 maps to Video, anything above
        /// 6 or below 0 maps to File, and 0 through 6 are cast directly. For example, 11 gives
        /// Video, 8 and -1 give File, and 3 gives (MessageTypeEnum)3.
        /// </summary>
        public MessageTypeEnum MessageType
        {
            get
            {
                // This test must stay before the range test below, or 15 would fall into the
                // above-6 branch and come out as File.
                if (MsgType == 15)
                {
                    return (MessageTypeEnum)MsgType;
                }

                // Likewise, 11 must be handled before the range test, which would otherwise send
                // it to File.
                if (MsgType == 11)
                {
                    return MessageTypeEnum.Video;
                }
                else if (MsgType > 6 || MsgType < 0)
                {
                    return MessageTypeEnum.File;
                }
                else
                {
                    return (MessageTypeEnum)MsgType;
                }
            }
        }

        public int ChatSession
        {
            get { return _chatSession; }
            set { _chatSession = value; }
        }
        public int IsFromMe
        {
            get { return _isFromMe; }
            set { _isFromMe = value; }
        }
        public int AttachmentItem
        {
            get { return _attachmentItem; }
            set { _attachmentItem = value; }
        }
        public double MsgDate
        {
            get { return _msgDate; }
            set { _msgDate = value; }
        }

        public string FromJID
        {
            get { return _fromJID; }
            set { _fromJID = value; }
        }
        public string ToJID
        {
            get { return _toJID; }
            set { _toJID = value; }
        }
        public string PushName
        {
            get { return _pushName; }
            set { _pushName = value; }
        }
        public string StanzaID
        {
            get { return _stanzaID; }
            set { _stanzaID = value; }
        }
        public string MsgText
        {
            get { return _msgText; }
            set { _msgText = value; }
        }

        public decimal MsgSentDate
        {
            get { return _msgSentDate; }
            set { _msgSentDate = value; }
        }

        public long MessageSize
        {
            get { return _messageSize; }
            set { _messageSize = value; }
        }

        /// <summary>
        /// Starts as a fresh attachment object, so ChatSessionModel.LastMsgText can read
        /// AttachRemark for type 1 and 2 messages unless a caller sets this to null.
        /// </summary>
        public WAmessageAttachModel MsgAttachMedia
        {
            get { return _msgAttachList; }
            set { _msgAttachList = value; }
        }

        public bool IsRevoverChecked { get; set; }
        /// <summary>
        /// The internal setter means only code in this assembly can assign it.
        /// </summary>
        public int GroupMemberID { get; internal set; }
        #endregion
    }
}
