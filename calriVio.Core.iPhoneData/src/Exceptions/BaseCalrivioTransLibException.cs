/*
 * Exceptions of the device library. Each carries a message key (not display text) and the values
 * that go with it; the caller looks the key up in the language resources.
 */
using System;

namespace calriVio.Core.iPhoneData.Exceptions
{
    public class BaseCalrivioTransLibException : Exception
    {
        public BaseCalrivioTransLibException(string messageId, params string[] msgParas)
            : base(messageId)
        {
            MessageId = messageId;
            MsgParas = msgParas;
        }

        public string MessageId { get; set; }

        public string[] MsgParas { get; set; }
    }

    /// <summary>No device could be found.</summary>
    public class IPodNotFoundException : BaseCalrivioTransLibException
    {
        public IPodNotFoundException(string messageId, params string[] msgParas) : base(messageId, msgParas) { }
    }

    /// <summary>The drive or device holds no usable media database.</summary>
    public class InvalidIPodDriveException : BaseCalrivioTransLibException
    {
        public InvalidIPodDriveException(string messageId, params string[] msgParas) : base(messageId, msgParas) { }
    }

    /// <summary>The media database is locked by another program.</summary>
    public class ITunesLockException : BaseCalrivioTransLibException
    {
        public ITunesLockException(string messageId, params string[] msgParas) : base(messageId, msgParas) { }
    }

    /// <summary>A SQLite database of the device could not be read or written.</summary>
    public class SQLiteOperationException : BaseCalrivioTransLibException
    {
        public SQLiteOperationException(string messageId, params string[] msgParas) : base(messageId, msgParas) { }
    }

    /// <summary>The disk that is written to has not enough free space.</summary>
    public class OutOfDiskSpaceException : BaseCalrivioTransLibException
    {
        public OutOfDiskSpaceException(string messageId, params string[] msgParas) : base(messageId, msgParas) { }
    }
}
