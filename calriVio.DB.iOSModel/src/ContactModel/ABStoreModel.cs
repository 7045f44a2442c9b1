/*
 * Holds one store row as settable properties. It has a plain-long ROWID, text names, identifiers
 * and tags, nullable numbers for Type, AccountID, Enabled, MeIdentifier and Capabilities, and raw
 * SyncData bytes. No property has an initializer, so a new instance holds null everywhere except
 * ROWID, which is 0.
 */
using System;

namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABStoreModel
    {
        public long ROWID
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string ExternalIdentifier
        {
            get;
            set;
        }
        public long? Type
        {
            get;
            set;
        }
        public string ConstraintsPath
        {
            get;
            set;
        }
        public string ExternalModificationTag
        {
            get;
            set;
        }
        public string ExternalSyncTag
        {
            get;
            set;
        }
        public string StoreInternalIdentifier
        {
            get;
            set;
        }
        public long? AccountID
        {
            get;
            set;
        }
        /// <summary>
        /// A long? rather than bool, so any stored number is kept as it is.
        /// </summary>
        public long? Enabled
        {
            get;
            set;
        }
        public byte[] SyncData
        {
            get;
            set;
        }
        public long? MeIdentifier
        {
            get;
            set;
        }
        public long? Capabilities
        {
            get;
            set;
        }
        public string guid
        {
            get;
            set;
        }
        /// <summary>
        /// Kept as text, not a DateTime, so no parsing happens here.
        /// </summary>
        public string LastSyncDate
        {
            get;
            set;
        }
    }
}
