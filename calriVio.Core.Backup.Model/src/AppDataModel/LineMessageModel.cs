namespace calriVio.Core.Backup.Model.AppDataModel
{
    /// <summary>
    /// One message of a LINE chat (LineChatModel.MsgModelList); IsRevoverChecked marks it for
    /// recovery, and LineChatModel.MessageCount counts the marked ones.
    /// </summary>
    public class LineMessageModel
    {
        public bool IsRevoverChecked { get; set; }

        /// <summary>
        /// The sender; zero or less is the phone's owner.
        /// </summary>
        public int ZSender { get; set; }

        /// <summary>
        /// Milliseconds since 1970.
        /// </summary>
        public double ZTimeStamp { get; set; }

        public string MsgText { get; set; }

        /// <summary>
        /// 1 image, 2 video, 3 audio, 13 contact, 14 file, 100 location ...
        /// </summary>
        public int ZContentType { get; set; }

        /// <summary>
        /// For an audio message, its length in milliseconds.
        /// </summary>
        public double ZLatitude { get; set; }

        /// <summary>
        /// Null for a message without an attachment.
        /// </summary>
        public KikAttachModel MsgAttachment { get; set; }
    }
}
