/*
 * Holds chats from a third-party messenger's backup. LineChatModel keeps a chat's fields, its
 * messages in MsgModelList, a selection flag and group membership details. MessageCount is the
 * only computed member; every other member is a stored value whose default comes from its field
 * initializer.
 */
using System.Collections.Generic;

namespace calriVio.Core.Backup.Model.AppDataModel
{
    /// <summary>
    /// Declares no members.
    /// </summary>
    public class LineModel
    {
    }

    public class LineChatModel : DataBaseModel
    {
        /// <summary>
        /// A public field that also backs IsGroupMember, so writing either one changes the other.
        /// </summary>
        public bool _isGroupMember;
        /// <summary>
        /// Nullable and starts true; null gives a third state besides true and false.
        /// </summary>
        private bool? _isSelected = true;
        public bool? IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        private int a_ZPK;
        private int b_ZPK;
        private int _zTYPE;
        private int _zunRead;
        private decimal _zLastupdated;
        private string _zLastMessage = "";
        /// <summary>
        /// Backs MId and starts empty, like the other string fields.
        /// </summary>
        private string _mId = "";
        private int _zuserType;
        private string _zname = "";
        private string _zpictureUrl = "";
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

        public string MId
        {
            get { return _mId; }
            set { _mId = value; }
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
        /// Starts empty so messages can be added directly; MessageCount reads it on every call.
        /// </summary>
        private List<LineMessageModel> _msgModelList = new List<LineMessageModel>();

        public List<LineMessageModel> MsgModelList
        {
            get { return _msgModelList; }
            set { _msgModelList = value; }
        }

        /// <summary>
        /// 备份数
        /// </summary>
        public int MessageCount
        {
            get
            {
                // Recounted on every read rather than stored. With five messages of which two have
                // IsRevoverChecked true, the result is 2; a null list gives 0.
                int MD = 0;
                if (MsgModelList != null)
                {
                    // FindAll returns a new list of the matching messages, which is empty when
                    // none match.
                    var tempList = MsgModelList.FindAll(p => p.IsRevoverChecked);
                    if (tempList != null)
                    {
                        MD = tempList.Count;
                    }
                }
                return MD;
            }
        }

        /// <summary>
        /// 群组成员数
        /// </summary>
        public int GroupMemberCount { get; set; }

        /// <summary>
        /// 是否群组成员
        /// </summary>
        public bool IsGroupMember
        {
            get { return _isGroupMember; }
            set { _isGroupMember = value; }
        }
    }
}
