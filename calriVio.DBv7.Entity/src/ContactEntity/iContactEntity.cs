/*
 * Gives each contact-database table a record class with an empty public constructor and
 * auto-properties, so a reader can create one and set columns by name. Persons, groups,
 * multi-values and accounts refer to each other only by integer columns such as StoreID,
 * record_id, group_id and parent_id, and resolving them is left to callers. Change, label, key and
 * full-text search tables each get their own records. The search tables keep their columns as
 * object or raw bytes.
 */
using System;




namespace calriVio.DBv7.Entity.ContactEntity
{
    public class ABAccount
    {
        /// <summary>
        /// The empty constructor sets nothing. ROWID starts at 0, and the int?, string and byte[]
        /// properties start as null.
        /// </summary>
        public ABAccount()
        {
        }

        public int ROWID { get; set; }
        public string AccountIdentifier { get; set; }
        public int? Flags { get; set; }
        public int? DefaultSourceID { get; set; }
    }
    public class ABGroup
    {
        public ABGroup()
        {
        }

        public int ROWID { get; set; }
        public string Name { get; set; }
        public string ExternalIdentifier { get; set; }
        public int? StoreID { get; set; }
        public string ExternalModificationTag { get; set; }
        public byte[] ExternalRepresentation { get; set; }
        public string ExternalUUID { get; set; }
    }
    /// <summary>
    /// Every column here is nullable, including record. ABPersonBasicChanges, by contrast, has a
    /// record column that is a plain int defaulting to 0.
    /// </summary>
    public class ABGroupChanges
    {
        public ABGroupChanges()
        {
        }

        public int? record { get; set; }
        public int? type { get; set; }
        public string ExternalIdentifier { get; set; }
        public int? StoreID { get; set; }
    }
    /// <summary>
    /// UID is the only non-nullable column. An unset group_id, member_type or member_id stays null
    /// rather than 0.
    /// </summary>
    public class ABGroupMembers
    {
        public ABGroupMembers()
        {
        }

        public int UID { get; set; }
        public int? group_id { get; set; }
        public int? member_type { get; set; }
        public int? member_id { get; set; }
    }
    /// <summary>
    /// property, identifier and label are plain numbers, and value is a string whatever data the
    /// row carries, so any typed reading of value is up to the caller.
    /// </summary>
    public class ABMultiValue
    {
        public ABMultiValue()
        {
        }

        public int UID { get; set; }
        public int? record_id { get; set; }
        public int? property { get; set; }
        public int? identifier { get; set; }
        public int? label { get; set; }
        public string value { get; set; }
        public string guid { get; set; }
    }
    /// <summary>
    /// Has no id column of its own, and both parent_id and key are nullable. Two entries with equal
    /// values are indistinguishable here.
    /// </summary>
    public class ABMultiValueEntry
    {
        public ABMultiValueEntry()
        {
        }

        public int? parent_id { get; set; }
        public int? key { get; set; }
        public string value { get; set; }
    }
    /// <summary>
    /// ABMultiValueEntryKey and ABMultiValueLabel each hold a single string and no id, so instances
    /// with the same value cannot be told apart by content.
    /// </summary>
    public class ABMultiValueEntryKey
    {
        public ABMultiValueEntryKey()
        {
        }

        public string value { get; set; }
    }
    public class ABMultiValueLabel
    {
        public ABMultiValueLabel()
        {
        }

        public string value { get; set; }
    }
    /// <summary>
    /// Name parts, phonetic forms, sort keys, sort sections and DisplayName are separate strings.
    /// Nothing here derives one from another, so setting First leaves FirstSort and DisplayName
    /// unchanged.
    /// </summary>
    public class ABPerson
    {
        public ABPerson()
        {
        }

        public int ROWID { get; set; }
        public string First { get; set; }
        public string Last { get; set; }
        public string Middle { get; set; }
        public string FirstPhonetic { get; set; }
        public string MiddlePhonetic { get; set; }
        public string LastPhonetic { get; set; }
        public string Organization { get; set; }
        public string Department { get; set; }
        public string Note { get; set; }
        public int? Kind { get; set; }
        /// <summary>
        /// Birthday is a string, while CreationDate and ModificationDate are int?. Parsing any of
        /// them into dates is up to the caller.
        /// </summary>
        public string Birthday { get; set; }
        public string JobTitle { get; set; }
        public string Nickname { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public string FirstSort { get; set; }
        public string LastSort { get; set; }
        public int? CreationDate { get; set; }
        public int? ModificationDate { get; set; }
        public string CompositeNameFallback { get; set; }
        public string ExternalIdentifier { get; set; }
        public string ExternalModificationTag { get; set; }
        public string ExternalUUID { get; set; }
        public int? StoreID { get; set; }
        public string DisplayName { get; set; }
        public byte[] ExternalRepresentation { get; set; }
        public string FirstSortSection { get; set; }
        public string LastSortSection { get; set; }
        public int? FirstSortLanguageIndex { get; set; }
        public int? LastSortLanguageIndex { get; set; }
        public int? PersonLink { get; set; }
        public string ImageURI { get; set; }
        public int? IsPreferredName { get; set; }
        public string guid { get; set; }
        public string PhonemeData { get; set; }
    }
    public class ABPersonBasicChanges
    {
        public ABPersonBasicChanges()
        {
        }

        public int record { get; set; }
        public int? type { get; set; }
        public int? sequenceNumber { get; set; }
    }
    public class ABPersonChanges
    {
        public ABPersonChanges()
        {
        }

        public int? record { get; set; }
        public int? type { get; set; }
        public int? Image { get; set; }
        public string ExternalIdentifier { get; set; }
        public int? StoreID { get; set; }
    }
    /// <summary>
    /// Every column except docid is typed object, so it holds whatever the reader assigns: a
    /// string, a number, a byte array or null. Consumers must test the runtime type before using a
    /// value.
    /// </summary>
    public class ABPersonFullTextSearch_content
    {
        public ABPersonFullTextSearch_content()
        {
        }

        public int docid { get; set; }
        public object c0First { get; set; }
        public object c1Last { get; set; }
        public object c2Middle { get; set; }
        public object c3FirstPhonetic { get; set; }
        public object c4MiddlePhonetic { get; set; }
        public object c5LastPhonetic { get; set; }
        public object c6Organization { get; set; }
        public object c7Department { get; set; }
        public object c8Note { get; set; }
        public object c9Birthday { get; set; }
        public object c10JobTitle { get; set; }
        public object c11Nickname { get; set; }
        public object c12Prefix { get; set; }
        public object c13Suffix { get; set; }
        public object c14DisplayName { get; set; }
        public object c15Phone { get; set; }
        public object c16Email { get; set; }
        public object c17Address { get; set; }
        public object c18SocialProfile { get; set; }
        public object c19URL { get; set; }
        public object c20RelatedNames { get; set; }
        public object c21IM { get; set; }
        public object c22Date { get; set; }
    }
    /// <summary>
    /// size is kept as undecoded bytes.
    /// </summary>
    public class ABPersonFullTextSearch_docsize
    {
        public ABPersonFullTextSearch_docsize()
        {
        }

        public int docid { get; set; }
        public byte[] size { get; set; }
    }
    /// <summary>
    /// level and idx are non-nullable and read as 0 until set. The block numbers are int?, and root
    /// stays raw bytes.
    /// </summary>
    public class ABPersonFullTextSearch_segdir
    {
        public ABPersonFullTextSearch_segdir()
        {
        }

        public int level { get; set; }
        public int idx { get; set; }
        public int? start_block { get; set; }
        public int? leaves_end_block { get; set; }
        public int? end_block { get; set; }
        public byte[] root { get; set; }
    }
}
