namespace calriVio.DB.Viber.Model
{
    /// <summary>
    /// 对话者
    /// </summary>
    public class InterlocutorModel
    {
        /// <summary>
        /// zPhoneNumberIndex
        /// </summary>
        private int _phoneNumberIndex;
        /// <summary>
        /// zPhoneNumberIndex
        /// </summary>
        public int PhoneNumberIndex
        {
            // Matched against the phone number index of messages and conversation roles to tie a
            // member to what they sent.
            get { return _phoneNumberIndex; }
            set { _phoneNumberIndex = value; }
        }

        /// <summary>
        /// 联系人名称
        /// </summary>
        private string _contactName = "";
        /// <summary>
        /// 联系人名称
        /// </summary>
        public string ContactName
        {
            get { return _contactName; }
            set { _contactName = value; }
        }

        /// <summary>
        /// 手机号
        /// </summary>
        public string PhoneNumber { get; internal set; }
        /// <summary>
        /// iOS中为zTargetId
        /// </summary>
        private string _chatTargetIdentifier;
        /// <summary>
        /// iOS中为zTargetId
        /// </summary>
        public string ChatTargetIdentifier
        {
            get { return _chatTargetIdentifier; }
            set { _chatTargetIdentifier = value; }
        }

        /// <summary>
        /// 联系人头像ID(对方)
        /// </summary>
        private string _targetContactIconId;
        /// <summary>
        /// 联系人头像ID(对方)
        /// </summary>
        public string TargetContactIconId
        {
            get { return _targetContactIconId; }
            set { _targetContactIconId = value; }
        }
        /// <summary>
        /// 头像路径
        /// </summary>
        public string IconPath { get; set; }
    }
}
