/*
 * Gathers one chat session's data for display: identifiers, counts, names, image paths, optional
 * group info, its group members and its messages. Most members are plain fields behind get/set
 * properties, but two properties compute from the message list instead. LastMsgText looks up the
 * message whose ZPK equals LastMsgId and builds a preview string from that message's type, so
 * MsgModelList and LastMsgId must both be filled before the preview is read. MessageCount just
 * counts MsgModelList.
 */
using System.Collections.Generic;
using System.Linq;

namespace calriVio.DB.WhatsApp.Model
{
    public class ChatSessionModel
    {
        #region section -- member --
        
        private int _zpk = 0;
        private int _sessionType = 0;
        private int _unReadCount = 0;
        private int _groupInfo = 0;
        private int _lastMsgId = 0;
        private decimal _lastMessageDate = 0;
        
        private string _contactNames = "";
        private string _contactJid = "";
        private string _chatName = "";
        private string _lastMsgText = "";
        private bool _isDeleted = false;

        private string _chatImage = "";
        private string _chatImageFileName = "";

        /// <summary>
        /// Group info starts null and stays null unless assigned, while both lists start empty, so
        /// callers can iterate members and messages without a null test but must test Groupinfo.
        /// </summary>
        private GroupInfoModel _groupinfo = null;
        private List<GroupMemberModel> _groupmemberlList = new List<GroupMemberModel>();
        private List<WAMessageModel> _msgModelList = new List<WAMessageModel>();

        //for gui
        private bool? _isSelected = true;

        #endregion

        #region section -- property --
        
        /// <summary>
        /// Starts as true, so a newly built session counts as selected until a caller clears it;
        /// null is also allowed.
        /// </summary>
        public bool? IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }
        public int ZPK
        {
            get { return _zpk; }
            set { _zpk = value; }
        }
        public int SessionType
        {
            get { return _sessionType; }
            set { _sessionType = value; }
        }
        public int UnReadCount
        {
            get { return _unReadCount; }
            set { _unReadCount = value; }
        }
        public int GroupInfo
        {
            get { return _groupInfo; }
            set { _groupInfo = value; }
        }
        public int LastMsgId
        {
            get { return _lastMsgId; }
            set { _lastMsgId = value; }
        }
        public decimal LastMessageDate
        {
            get { return _lastMessageDate; }
            set { _lastMessageDate = value; }
        }
        public string ContactNames
        {
            get { return _contactNames; }
            set { _contactNames = value; }
        }
        public string ContactJid
        {
            get { return _contactJid; }
            set { _contactJid = value; }
        }
        public string ChatName
        {
            get { return _chatName; }
            set { _chatName = value; }
        }
        /// <summary>
        /// Read-only, so the preview changes only through LastMsgId and MsgModelList; each read
        /// stores its result in the backing field, so when nothing matches, the previous result is
        /// returned again.
        /// </summary>
        public string LastMsgText
        {
            get
            {
                if (this._msgModelList!=null && this._msgModelList.Any())
                {
                    // Find returns the first message with a matching ZPK, or null when LastMsgId
                    // matches none; in the null case the earlier text is kept.
                    var lastModel = this._msgModelList.Find(p => p.ZPK == this._lastMsgId);
                    if (lastModel!=null)
                    {
                        switch (lastModel.MsgType)
                        {
                            case 0:
                            case 10:
                                _lastMsgText = lastModel.MsgText;
                                break;
                            case 1:
                            case 2:
                                string attDesc = lastModel.MsgAttachMedia.AttachRemark;
                                // Types 1 and 2 take the attachment remark; for example, type 2
                                // with remark "clip" gives "<Video>@clip".
                                _lastMsgText = lastModel.MsgType == 1 ? "<Photo>@" + attDesc : "<Video>@" + attDesc;
                                break;
                            case 15:
                                _lastMsgText = "<Stiker>";
                                break;
                            // Any other type leaves the stored preview as it was, so it may still
                            // show an earlier message's text.
                            default:
                                break;
                        }
                    }
                }
                return _lastMsgText;
            }
        }
        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        public string ChatImage
        {
            get { return _chatImage; }
            set { _chatImage = value; }
        }
        public string chatImageFileName
        {
            get { return _chatImageFileName; }
            set { _chatImageFileName = value; }
        }
        public GroupInfoModel Groupinfo
        {
            get { return _groupinfo; }
            set { _groupinfo = value; }
        }
        public List<GroupMemberModel> GroupmemberlList
        {
            get { return _groupmemberlList; }
            set { _groupmemberlList = value; }
        }

        public List<WAMessageModel> MsgModelList
        {
            get { return _msgModelList; }
            set { _msgModelList = value; }
        }

        /// <summary>
        /// Returns 0 when the list has been set to null, rather than throwing.
        /// </summary>
        public int MessageCount
        {
            get
            {
                int messageCount = 0;
                if (MsgModelList!=null)
	            {
                    messageCount = MsgModelList.Count;
	            }
                return messageCount;
            }
        }

        public string MyImage { get; set; }
        #endregion

        #region section -- contructor --
        public ChatSessionModel()
        {
        }

        #endregion
    }

}
