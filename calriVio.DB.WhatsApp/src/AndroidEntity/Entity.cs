/*
 * Declares plain data holders, each shaped like one database table, with a private backing field
 * and a pass-through property for every column. No member validates, converts or links values:
 * whatever a reader assigns comes back unchanged, so rules about ids, timestamps and references
 * belong to the code that fills and reads these objects. Columns that may be absent use
 * Nullable<long>, which starts as null, while plain long members start at 0 and strings at null.
 * Only the nullable members can therefore show that a column had no value. The classes share no
 * state and need no call order, and each instance stands alone.
 */
using System;

namespace calriVio.DB.WhatsApp.AndroidEntity
{
    /// <summary>
    /// Receipt data for one message that is named by text, the key_remote_jid and key_id string
    /// pair, rather than by the numeric message_row_id that receipt_device and receipt_user use.
    /// </summary>
    public class receipts
    {
        /// <summary>
        /// Backing field for the _id property; the double underscore comes from putting an
        /// underscore before the property name, the scheme every field in this file follows.
        /// </summary>
        private long __id;

        private string _key_remote_jid;

        private string _key_id;

        private string _remote_resource;

        /// <summary>
        /// The three timestamps are independent nullable longs, so null means no value was read,
        /// while 0 is an ordinary long that the property returns unchanged and must not be taken as
        /// missing.
        /// </summary>
        private System.Nullable<long> _receipt_device_timestamp;

        private System.Nullable<long> _read_device_timestamp;

        private System.Nullable<long> _played_device_timestamp;

        /// <summary>
        /// The setter stores any long, including 0 or a negative number, and does no uniqueness
        /// check, so two instances can carry the same _id.
        /// </summary>
        public long _id
        {
            get
            {
                return this.__id;
            }
            set
            {
                this.__id = value;
            }
        }

        /// <summary>
        /// Strings are kept exactly as assigned, with no trimming or format check; null and empty
        /// stay distinct, and code that looks rows up by this pair must handle both.
        /// </summary>
        public string key_remote_jid
        {
            get
            {
                return this._key_remote_jid;
            }
            set
            {
                this._key_remote_jid = value;
            }
        }

        public string key_id
        {
            get
            {
                return this._key_id;
            }
            set
            {
                this._key_id = value;
            }
        }

        public string remote_resource
        {
            get
            {
                return this._remote_resource;
            }
            set
            {
                this._remote_resource = value;
            }
        }

        public System.Nullable<long> receipt_device_timestamp
        {
            get
            {
                return this._receipt_device_timestamp;
            }
            set
            {
                this._receipt_device_timestamp = value;
            }
        }

        public System.Nullable<long> read_device_timestamp
        {
            get
            {
                return this._read_device_timestamp;
            }
            set
            {
                this._read_device_timestamp = value;
            }
        }

        public System.Nullable<long> played_device_timestamp
        {
            get
            {
                return this._played_device_timestamp;
            }
            set
            {
                this._played_device_timestamp = value;
            }
        }
    }

    /// <summary>
    /// Receipt for one device on one message, referenced by the numeric message_row_id and a device
    /// row id; unlike receipts it keeps a single delivery timestamp and no read or played time.
    /// </summary>
    public class receipt_device
    {
        private long __id;

        /// <summary>
        /// Non-nullable, so an instance that was never given this value reports 0 rather than null,
        /// and a caller that must detect a missing link has to track that itself.
        /// </summary>
        private long _message_row_id;

        private long _receipt_device_jid_row_id;

        private System.Nullable<long> _receipt_device_timestamp;

        public long _id
        {
            get
            {
                return this.__id;
            }
            set
            {
                this.__id = value;
            }
        }

        public long message_row_id
        {
            get
            {
                return this._message_row_id;
            }
            set
            {
                this._message_row_id = value;
            }
        }

        public long receipt_device_jid_row_id
        {
            get
            {
                return this._receipt_device_jid_row_id;
            }
            set
            {
                this._receipt_device_jid_row_id = value;
            }
        }

        public System.Nullable<long> receipt_device_timestamp
        {
            get
            {
                return this._receipt_device_timestamp;
            }
            set
            {
                this._receipt_device_timestamp = value;
            }
        }
    }

    /// <summary>
    /// Receipt held by chat_row_id and key_id instead of a message row id; besides the device link
    /// it carries an optional recipient link, a status and a timestamp, all nullable.
    /// </summary>
    public class receipt_orphaned
    {
        private long __id;

        private long _chat_row_id;

        /// <summary>
        /// Kept as a long and not a bool, so any integer the reader stores survives unchanged and
        /// the meaning of each value is left to the caller.
        /// </summary>
        private long _from_me;

        private string _key_id;

        private long _receipt_device_jid_row_id;

        /// <summary>
        /// Nullable, unlike receipt_device_jid_row_id above, so the device link always has a value
        /// (0 when unset) while the recipient link can be null.
        /// </summary>
        private Nullable<long> _receipt_recipient_jid_row_id;

        private Nullable<long> _status;

        private Nullable<long> _timestamp;

        public long _id
        {
            get
            {
                return this.__id;
            }
            set
            {
                this.__id = value;
            }
        }

        public long chat_row_id
        {
            get
            {
                return this._chat_row_id;
            }
            set
            {
                this._chat_row_id = value;
            }
        }

        public long from_me
        {
            get
            {
                return this._from_me;
            }
            set
            {
                this._from_me = value;
            }
        }

        public string key_id
        {
            get
            {
                return this._key_id;
            }
            set
            {
                this._key_id = value;
            }
        }

        public long receipt_device_jid_row_id
        {
            get
            {
                return this._receipt_device_jid_row_id;
            }
            set
            {
                this._receipt_device_jid_row_id = value;
            }
        }

        public Nullable<long> receipt_recipient_jid_row_id
        {
            get
            {
                return this._receipt_recipient_jid_row_id;
            }
            set
            {
                this._receipt_recipient_jid_row_id = value;
            }
        }

        public Nullable<long> status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        public Nullable<long> timestamp
        {
            get
            {
                return this._timestamp;
            }
            set
            {
                this._timestamp = value;
            }
        }
    }

    /// <summary>
    /// Per-user counterpart of receipt_device: one message row id, one user row id and three
    /// nullable timestamps that match the receipt, read and played trio of receipts but without the
    /// device_ prefix in their names.
    /// </summary>
    public class receipt_user
    {
        private long __id;

        private long _message_row_id;

        private long _receipt_user_jid_row_id;

        private Nullable<long> _receipt_timestamp;

        private Nullable<long> _read_timestamp;

        private Nullable<long> _played_timestamp;

        public long _id
        {
            get
            {
                return this.__id;
            }
            set
            {
                this.__id = value;
            }
        }

        public long message_row_id
        {
            get
            {
                return this._message_row_id;
            }
            set
            {
                this._message_row_id = value;
            }
        }

        public long receipt_user_jid_row_id
        {
            get
            {
                return this._receipt_user_jid_row_id;
            }
            set
            {
                this._receipt_user_jid_row_id = value;
            }
        }

        public Nullable<long> receipt_timestamp
        {
            get
            {
                return this._receipt_timestamp;
            }
            set
            {
                this._receipt_timestamp = value;
            }
        }

        public Nullable<long> read_timestamp
        {
            get
            {
                return this._read_timestamp;
            }
            set
            {
                this._read_timestamp = value;
            }
        }

        public Nullable<long> played_timestamp
        {
            get
            {
                return this._played_timestamp;
            }
            set
            {
                this._played_timestamp = value;
            }
        }
    }

    /// <summary>
    /// Mirrors SQLite's built-in sqlite_sequence table, which pairs a table name with the largest
    /// AUTOINCREMENT key issued for it. Both members are typed object, so they hold whatever boxed
    /// number, string or null the reader supplies, and callers must check the type before casting.
    /// </summary>
    public class sqlite_sequence
    {

        private object _name;

        private object _seq;

        public object name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public object seq
        {
            get
            {
                return this._seq;
            }
            set
            {
                this._seq = value;
            }
        }
    }

    /// <summary>
    /// Per-chat counters keyed by a numeric jid_row_id; every member except _id is
    /// Nullable&lt;long&gt;, so a partly filled instance keeps null in the columns it lacks.
    /// </summary>
    public class status
    {
        private long __id;

        private Nullable<long> _jid_row_id;

        private Nullable<long> _message_table_id;

        private Nullable<long> _last_read_message_table_id;

        private Nullable<long> _last_read_receipt_sent_message_table_id;

        private Nullable<long> _first_unread_message_table_id;

        private Nullable<long> _autodownload_limit_message_table_id;

        private Nullable<long> _timestamp;

        /// <summary>
        /// unseen_count and total_count are stored separately, and nothing here keeps unseen_count
        /// at or below total_count, so code that relies on that relation must check it.
        /// </summary>
        private Nullable<long> _unseen_count;

        private Nullable<long> _total_count;

        public long _id
        {
            get
            {
                return this.__id;
            }
            set
            {
                this.__id = value;
            }
        }

        public Nullable<long> jid_row_id
        {
            get
            {
                return this._jid_row_id;
            }
            set
            {
                this._jid_row_id = value;
            }
        }

        public Nullable<long> message_table_id
        {
            get
            {
                return this._message_table_id;
            }
            set
            {
                this._message_table_id = value;
            }
        }

        public Nullable<long> last_read_message_table_id
        {
            get
            {
                return this._last_read_message_table_id;
            }
            set
            {
                this._last_read_message_table_id = value;
            }
        }

        public Nullable<long> last_read_receipt_sent_message_table_id
        {
            get
            {
                return this._last_read_receipt_sent_message_table_id;
            }
            set
            {
                this._last_read_receipt_sent_message_table_id = value;
            }
        }

        public Nullable<long> first_unread_message_table_id
        {
            get
            {
                return this._first_unread_message_table_id;
            }
            set
            {
                this._first_unread_message_table_id = value;
            }
        }

        public Nullable<long> autodownload_limit_message_table_id
        {
            get
            {
                return this._autodownload_limit_message_table_id;
            }
            set
            {
                this._autodownload_limit_message_table_id = value;
            }
        }

        public Nullable<long> timestamp
        {
            get
            {
                return this._timestamp;
            }
            set
            {
                this._timestamp = value;
            }
        }

        public Nullable<long> unseen_count
        {
            get
            {
                return this._unseen_count;
            }
            set
            {
                this._unseen_count = value;
            }
        }

        public Nullable<long> total_count
        {
            get
            {
                return this._total_count;
            }
            set
            {
                this._total_count = value;
            }
        }
    }

    /// <summary>
    /// Same counters as status except that the chat is named by the key_remote_jid string instead
    /// of jid_row_id; code moving data between the two must turn one identifier into the other,
    /// since neither class does it.
    /// </summary>
    public class status_list
    {
        private long __id;

        private string _key_remote_jid;

        private Nullable<long> _message_table_id;

        private Nullable<long> _last_read_message_table_id;

        private Nullable<long> _last_read_receipt_sent_message_table_id;

        private Nullable<long> _first_unread_message_table_id;

        private Nullable<long> _autodownload_limit_message_table_id;

        private Nullable<long> _timestamp;

        private Nullable<long> _unseen_count;

        private Nullable<long> _total_count;

        public long _id
        {
            get
            {
                return this.__id;
            }
            set
            {
                this.__id = value;
            }
        }

        public string key_remote_jid
        {
            get
            {
                return this._key_remote_jid;
            }
            set
            {
                this._key_remote_jid = value;
            }
        }

        public Nullable<long> message_table_id
        {
            get
            {
                return this._message_table_id;
            }
            set
            {
                this._message_table_id = value;
            }
        }

        public Nullable<long> last_read_message_table_id
        {
            get
            {
                return this._last_read_message_table_id;
            }
            set
            {
                this._last_read_message_table_id = value;
            }
        }

        public Nullable<long> last_read_receipt_sent_message_table_id
        {
            get
            {
                return this._last_read_receipt_sent_message_table_id;
            }
            set
            {
                this._last_read_receipt_sent_message_table_id = value;
            }
        }

        public Nullable<long> first_unread_message_table_id
        {
            get
            {
                return this._first_unread_message_table_id;
            }
            set
            {
                this._first_unread_message_table_id = value;
            }
        }

        public Nullable<long> autodownload_limit_message_table_id
        {
            get
            {
                return this._autodownload_limit_message_table_id;
            }
            set
            {
                this._autodownload_limit_message_table_id = value;
            }
        }

        public Nullable<long> timestamp
        {
            get
            {
                return this._timestamp;
            }
            set
            {
                this._timestamp = value;
            }
        }

        public Nullable<long> unseen_count
        {
            get
            {
                return this._unseen_count;
            }
            set
            {
                this._unseen_count = value;
            }
        }

        public Nullable<long> total_count
        {
            get
            {
                return this._total_count;
            }
            set
            {
                this._total_count = value;
            }
        }
    }

    /// <summary>
    /// Pairs a user row id with a device row id, both nullable, and a non-nullable key_index that
    /// reads 0 until it is set.
    /// </summary>
    public class user_device
    {
        private long __id;

        private Nullable<long> _user_jid_row_id;

        private Nullable<long> _device_jid_row_id;

        private long _key_index;

        public long _id
        {
            get
            {
                return this.__id;
            }
            set
            {
                this.__id = value;
            }
        }

        public Nullable<long> user_jid_row_id
        {
            get
            {
                return this._user_jid_row_id;
            }
            set
            {
                this._user_jid_row_id = value;
            }
        }

        public Nullable<long> device_jid_row_id
        {
            get
            {
                return this._device_jid_row_id;
            }
            set
            {
                this._device_jid_row_id = value;
            }
        }

        public long key_index
        {
            get
            {
                return this._key_index;
            }
            set
            {
                this._key_index = value;
            }
        }
    }

    /// <summary>
    /// Has no _id member, unlike the other classes, and all three members are non-nullable longs,
    /// so a column the reader left unset shows up as 0 and cannot be told apart from a stored 0.
    /// </summary>
    public class user_device_info
    {
        private long _user_jid_row_id;

        private long _raw_id;

        private long _timestamp;

        public long user_jid_row_id
        {
            get
            {
                return this._user_jid_row_id;
            }
            set
            {
                this._user_jid_row_id = value;
            }
        }

        public long raw_id
        {
            get
            {
                return this._raw_id;
            }
            set
            {
                this._raw_id = value;
            }
        }

        public long timestamp
        {
            get
            {
                return this._timestamp;
            }
            set
            {
                this._timestamp = value;
            }
        }
    }
}
