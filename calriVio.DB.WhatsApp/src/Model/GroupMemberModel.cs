/*
 * Holds one group member of a chat session: key, admin value, session reference, display name,
 * head image and member identifier. Every field starts at 0 or an empty string, and each property
 * only reads or writes its field.
 */
namespace calriVio.DB.WhatsApp.Model
{
    public class GroupMemberModel
    {
        #region section -- member --

        int _zpk = 0;
        /// <summary>
        /// An int, not a bool; this class never tests its value, so callers decide what each number
        /// means.
        /// </summary>
        int _isAdmin = 0;
        int _chatSession = 0;
        
        string _contactName = "";
        string _headImage = "";
        string _memberJid = "";
        #endregion

        #region section -- property --
        /// <summary>
        /// ZWAGROUPMEMBER.Z_PK
        /// </summary>
        public int ZPK
        {
            get { return _zpk; }
            set { _zpk = value; }
        }
        /// <summary>
        /// Z1MEMBERS
        /// </summary>
        public int IsAdmin
        {
            get { return _isAdmin; }
            set { _isAdmin = value; }
        }

        /// <summary>
        /// ZCHATSESSION
        /// </summary>
        public int ChatSession
        {
            get { return _chatSession; }
            set { _chatSession = value; }
        }

        public string ContactName
        {
            get { return _contactName; }
            set { _contactName = value; }
        }

        public string HeadImage
        {
            get { return _headImage; }
            set { _headImage = value; }
        }

        public string MemberJid
        {
            get { return _memberJid; }
            set { _memberJid = value; }
        }
        #endregion
    }
}
