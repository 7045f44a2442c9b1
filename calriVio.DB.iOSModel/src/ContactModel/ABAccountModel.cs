/*
 * Holds one account row. ROWID is a plain long that is 0 until set, AccountIdentifier and guid are
 * text, and Flags and DefaultSourceID are nullable longs that stay null when the column is empty.
 */
using System;

namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABAccountModel
    {
        public long ROWID
        {
            get;
            set;
        }
        public string AccountIdentifier
        {
            get;
            set;
        }
        public long? Flags
        {
            get;
            set;
        }
        public long? DefaultSourceID
        {
            get;
            set;
        }
        public string guid
        {
            get;
            set;
        }
    }
}
