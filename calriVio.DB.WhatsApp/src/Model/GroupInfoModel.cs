/*
 * Holds one group's record: key, owning chat session, creation date, creator identifier and
 * picture identifier, each mapped to a column as noted, plus a picture path. Numbers start at 0
 * and strings start empty rather than null.
 */
namespace calriVio.DB.WhatsApp.Model
{
    public class GroupInfoModel
    {
        #region section -- member --
        private int _zpk = 0;
        private int _chatSession = 0;
        /// <summary>
        /// The creation date is held as a decimal, the same type as
        /// ChatSessionModel.LastMessageDate and WAMessageModel.MsgSentDate.
        /// </summary>
        private decimal _createGroupDate = 0;

        private string _createGroupJid = "";
        private string _pictureId = "";
        private string _picturePath = "";

        #endregion

        #region section -- property --
        /// <summary>
        /// ZWAGROUPINFO.Z_PK
        /// </summary>
        public int ZPK
        {
            get { return _zpk; }
            set { _zpk = value; }
        }
        /// <summary>
        /// ZWAGROUPINFO.ZCHATSESSION
        /// </summary>
        public int ChatSession
        {
            get { return _chatSession; }
            set { _chatSession = value; }
        }
        /// <summary>
        /// ZWAGROUPINFO.ZCREATIONDATE
        /// </summary>
        public decimal CreateGroupDate
        {
            get { return _createGroupDate; }
            set { _createGroupDate = value; }
        }
        /// <summary>
        /// ZWAGROUPINFO.ZCREATORJID
        /// </summary>
        public string CreateGroupJid
        {
            get { return _createGroupJid; }
            set { _createGroupJid = value; }
        }
        /// <summary>
        /// ZWAGROUPINFO.ZPICTUREID
        /// </summary>
        public string PictureId
        {
            get { return _pictureId; }
            set { _pictureId = value; }
        }
        /// <summary>
        /// No column is noted for this one; like the other strings, it starts empty and holds
        /// whatever path a caller assigns.
        /// </summary>
        public string PicturePath
        {
            get { return _picturePath; }
            set { _picturePath = value; }
        }

        #endregion
    }
}
