using System;

namespace calriVio.Core.iTunesSupport.Exceptions
{
    /// <summary>
    /// The base exception for iphone manager.
    /// </summary>
    public class BaseIPhoneConnectorException : Exception
    {
        /// <summary>
        /// MessageId holds a message key, not display text; MsgParas keeps the values meant to go
        /// with that key.
        /// </summary>
        private string _messageId;
        private string[] _msgParas;
        private string _category;

        /// <summary>
        /// Gets or sets the message id.
        /// </summary>
        /// <value>The message id.</value>
        public string MessageId
        {
            get { return _messageId; }
            set { _messageId = value; }
        }

        /// <summary>
        /// Gets or sets the msg paras.
        /// </summary>
        /// <value>The msg paras.</value>
        public string[] MsgParas
        {
            get { return _msgParas; }
            set { _msgParas = value; }
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>The category.</value>
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseIPhoneConnectorException"/> class.
        /// </summary>
        /// <param name="messageId">The message id.</param>
        /// <param name="msgParas">The msg paras.</param>
        public BaseIPhoneConnectorException(string messageId, params string[] msgParas)
            : base(messageId)
        {
            // In this constructor, Exception.Message is the key itself.
            Category = "IPhoneConnector Exception";

            this._messageId = messageId;
            this._msgParas = msgParas;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseIPhoneConnectorException"/> class.
        /// </summary>
        /// <param name="innerException">The inner exception.</param>
        /// <param name="messageId">The message id.</param>
        /// <param name="msgParas">The msg paras.</param>
        public BaseIPhoneConnectorException(Exception innerException,
            string messageId, params string[] msgParas)
            : base("BaseIPhoneConnectorException", innerException)
        {
            // Here Exception.Message is the fixed text "BaseIPhoneConnectorException", not the
            // key, so read MessageId to get the key.
            Category = "IPhoneConnector Exception";

            this._messageId = messageId;
            this._msgParas = msgParas;
        }
    }


    /// <summary>
    /// Each subclass passes a fixed key and no parameters, so MsgParas is an empty array, not null.
    /// </summary>
    public class IPhoneNeedInputPasscodeException : BaseIPhoneConnectorException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IPhoneNeedInputPasscodeException"/> class.
        /// </summary>
        public IPhoneNeedInputPasscodeException()
            : base("Message_Ex_NeedInputPasscode")
        {

        }
    }

    public class DownloadNewtestiTunesException : BaseIPhoneConnectorException
    {
        public DownloadNewtestiTunesException()
            : base("NewtestiPhone_MaxTips")
        {

        }
    }

    public class DeviceFileEmptyException : BaseIPhoneConnectorException
    {
        public DeviceFileEmptyException()
            : base("FileIsEmpty_Tips")
        {

        }
    }

    /// <summary>
    /// The caller's string becomes both MessageId and Exception.Message, so it should be a message
    /// key.
    /// </summary>
    public class DeviceFileOpenException : BaseIPhoneConnectorException
    {
        public DeviceFileOpenException(string message)
            : base(message)
        {

        }
    }


    public class MobileDriverVersionTooLowException : BaseIPhoneConnectorException
    {
        public MobileDriverVersionTooLowException()
            : base("Message_Ex_DriverVersionTooLow")
        {

        }
    }
}
