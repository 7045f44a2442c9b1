/*
 * Holds one message attachment: key, type, owning message id, name, file size, paths, URL, title,
 * remark, vCard data, coordinates, thumbnail path and duration. The backing fields start as 0 or
 * empty strings, but the auto-properties at the end (device paths and local thumbnail path) start
 * null, so callers must test those for null separately. AttachRemark feeds the photo and video
 * previews in ChatSessionModel.LastMsgText.
 */
namespace calriVio.DB.WhatsApp.Model
{
    public class WAmessageAttachModel
    {
        #region section -- member --

        private int _attachZpk = 0;
        private int _attachType = 0;
        /// <summary>
        /// Holds a message id; nothing here checks that it matches the ZPK of the message that
        /// carries this attachment.
        /// </summary>
        private int _attachMsgId = 0;
        /// <summary>
        /// The file size is a long, the same type as WAMessageModel.MessageSize, so sizes beyond
        /// the int range fit.
        /// </summary>
        private long _attachFileSize = 0;

        private string _attName = "";
        private string _attachLocalPath = "";
        private string _attachUrl = "";
        private string _attachTitle = "";
        private string _attachRemark = "";
        private string _attachVcardName = "";
        private string _attachVcardString = "";
        //source msg remark for quote msg
        private string _realPath = "";
        private string _realAttachLocalPath = "";
        #endregion 

        #region section -- property --

        public int AttachZpk
        {
            get { return _attachZpk; }
            set { _attachZpk = value; }
        }
        public string AttName
        {
            get { return _attName; }
            set { _attName = value; }
        }
        public int AttachType
        {
            get { return _attachType; }
            set { _attachType = value; }
        }
        public int AttachMsgId
        {
            get { return _attachMsgId; }
            set { _attachMsgId = value; }
        }
        public string AttachLocalPath
        {
            get { return _attachLocalPath; }
            set { _attachLocalPath = value; }
        }
        public string AttachUrl
        {
            get { return _attachUrl; }
            set { _attachUrl = value; }
        }
        public string AttachTitle
        {
            get { return _attachTitle; }
            set { _attachTitle = value; }
        }
        /// <summary>
        /// 'Photo' showing on chat session table's remark
        /// </summary>
        public string AttachRemark
        {
            get { return _attachRemark; }
            set { _attachRemark = value; }
        }
        public string AttachVcardName
        {
            get { return _attachVcardName; }
            set { _attachVcardName = value; }
        }
        public string AttachVcardString
        {
            get { return _attachVcardString; }
            set { _attachVcardString = value; }
        }
        //source msg remark for quote msg
        public string RealPath
        {
            get { return _realPath; }
            set { _realPath = value; }
        }
        public string RealAttachLocalPath
        {
            get { return _realAttachLocalPath; }
            set { _realAttachLocalPath = value; }
        }

        public long AttachFileSize
        {
            get { return _attachFileSize; }
            set { _attachFileSize = value; }
        }

        public string AttachDevicePath { get; set; }
        public string AttachThumbDevicePath { get; set; }

        /// <summary>
        /// Latitude and longitude are floats with internal setters, so only code in this assembly
        /// can fill them.
        /// </summary>
        public float AttachLatitude { get; internal set; }
        public float AttachLongitude { get; internal set; }

        public string AttachLocalThumbPath { get; set; }
        /// <summary>
        /// A plain int that starts at 0; the code attaches no unit to it.
        /// </summary>
        public int Duration { get; set; }
        #endregion
    }
}
