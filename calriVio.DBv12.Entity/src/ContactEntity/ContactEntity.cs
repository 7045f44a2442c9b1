/*
 * Plain property classes, one per table of the contacts database, that SqlSugar fills from rows
 * and writes back to them. No class or property carries a mapping attribute, so under SqlSugar's
 * default naming each class binds to the table of the same name and each property to the column of
 * the same name. Renaming a class or property therefore changes which table or column it binds to.
 * Nullable numbers let a NULL column come through as null, and the plain long keys are the only
 * numbers that can't. The classes hold no logic and share no state, so tables can be read in any
 * order.
 */
using System;
using SqlSugar;

namespace calriVio.DBv12.Entity.ContactEntity
{
    /// <summary>
    /// ROWID is the one number here that can't hold null; Flags and DefaultSourceID are long? and
    /// pass through as stored, so any meaning given to their bits or values is left to callers.
    /// </summary>
    public class ABAccount
    {
        public long ROWID { get; set; }

        public string AccountIdentifier { get; set; }

        public long? Flags { get; set; }

        public long? DefaultSourceID { get; set; }

        public string guid { get; set; }
    }

    public class ABGroup
    {
        public long ROWID { get; set; }

        public string Name { get; set; }

        public string ExternalIdentifier { get; set; }

        public long? StoreID { get; set; }

        public string ExternalModificationTag { get; set; }

        public byte[] ExternalRepresentation { get; set; }

        public string ExternalUUID { get; set; }

        public string guid { get; set; }
    }

    /// <summary>
    /// Every column is nullable and none is a row key. A row is therefore told apart only by its
    /// values, such as sequence_number, and not by a property that is sure to be set.
    /// </summary>
    public class ABGroupChanges
    {
        public long? record { get; set; }

        public long? type { get; set; }

        public long? sequence_number { get; set; }

        public string ExternalIdentifier { get; set; }

        public long? StoreID { get; set; }

        public string guid { get; set; }
    }

    /// <summary>
    /// group_id, member_type and member_id are raw numbers with no navigation properties, so
    /// relating a member row to ABGroup or any other table is done by the caller's queries.
    /// </summary>
    public class ABGroupMembers
    {
        public long UID { get; set; }

        public long? group_id { get; set; }

        public long? member_type { get; set; }

        public long? member_id { get; set; }
    }

    /// <summary>
    /// record_id, property, identifier and label are plain long? values and value is free text.
    /// Nothing here resolves them to other rows, so a multi-value row has to be joined by number.
    /// </summary>
    public class ABMultiValue
    {
        public long UID { get; set; }

        public long? record_id { get; set; }

        public long? property { get; set; }

        public long? identifier { get; set; }

        public long? label { get; set; }

        public string value { get; set; }

        public string guid { get; set; }
    }

    public class ABMultiValueEntry
    {
        public long? parent_id { get; set; }

        public long? key { get; set; }

        public string value { get; set; }
    }

    public class ABMultiValueEntryKey
    {
        public string value { get; set; }
    }

    public class ABMultiValueLabel
    {
        public string value { get; set; }
    }

    /// <summary>
    /// The widest table in this file. CreationDate and ModificationDate are kept as raw long? with
    /// no conversion, while Birthday and AlternateBirthday are plain strings. Any date parsing
    /// therefore happens outside this class, and ExternalRepresentation is carried as opaque bytes.
    /// </summary>
    public class ABPerson
    {
        public long ROWID { get; set; }

        public string First { get; set; }

        public string Last { get; set; }

        public string Middle { get; set; }

        public string FirstPhonetic { get; set; }

        public string MiddlePhonetic { get; set; }

        public string LastPhonetic { get; set; }

        public string Organization { get; set; }

        public string Department { get; set; }

        public string Note { get; set; }

        public long? Kind { get; set; }

        public string Birthday { get; set; }

        public string JobTitle { get; set; }

        public string Nickname { get; set; }

        public string Prefix { get; set; }

        public string Suffix { get; set; }

        public string FirstSort { get; set; }

        public string LastSort { get; set; }

        public long? CreationDate { get; set; }

        public long? ModificationDate { get; set; }

        public string CompositeNameFallback { get; set; }

        public string ExternalIdentifier { get; set; }

        public string ExternalModificationTag { get; set; }

        public string ExternalUUID { get; set; }

        public long? StoreID { get; set; }

        public string DisplayName { get; set; }

        public byte[] ExternalRepresentation { get; set; }

        public string FirstSortSection { get; set; }

        public string LastSortSection { get; set; }

        public long? FirstSortLanguageIndex { get; set; }

        public long? LastSortLanguageIndex { get; set; }

        public long? PersonLink { get; set; }

        public string ImageURI { get; set; }

        public long? IsPreferredName { get; set; }

        public string guid { get; set; }

        public string PhonemeData { get; set; }

        public string AlternateBirthday { get; set; }

        public string MapsData { get; set; }

        public string FirstPronunciation { get; set; }

        public string MiddlePronunciation { get; set; }

        public string LastPronunciation { get; set; }

        public string OrganizationPhonetic { get; set; }

        public string OrganizationPronunciation { get; set; }

        public string PreviousFamilyName { get; set; }

        public string PreferredLikenessSource { get; set; }

        public string PreferredPersonaIdentifier { get; set; }

        public string PreferredChannel { get; set; }
    }

    public class ABPersonChanges
    {
        public long? record { get; set; }

        public long? type { get; set; }

        public long? sequence_number { get; set; }

        public long? Image { get; set; }

        public string ExternalIdentifier { get; set; }

        public long? StoreID { get; set; }

        public long? PersonLink { get; set; }

        public string guid { get; set; }

        public long? Changes { get; set; }
    }

    /// <summary>
    /// Mirrors the content shadow table that SQLite keeps for a full-text index: docid keys the
    /// document and each cN column holds column N of the indexed text. The properties are object
    /// because these columns declare no fixed type. Whatever the mapper reads (text, number, blob
    /// or null) is passed through unchanged, so callers must test the runtime type before use.
    /// </summary>
    public class ABPersonFullTextSearch_content
    {
        public long docid { get; set; }

        public object c0First { get; set; }

        public object c1Last { get; set; }

        public object c2Middle { get; set; }

        public object c3FirstPhonetic { get; set; }

        public object c4MiddlePhonetic { get; set; }

        public object c5LastPhonetic { get; set; }

        public object c6Organization { get; set; }

        public object c7OrganizationPhonetic { get; set; }

        public object c8Department { get; set; }

        public object c9Note { get; set; }

        public object c10Birthday { get; set; }

        public object c11JobTitle { get; set; }

        public object c12Nickname { get; set; }

        public object c13Prefix { get; set; }

        public object c14Suffix { get; set; }

        public object c15DisplayName { get; set; }

        public object c16Phone { get; set; }

        public object c17Email { get; set; }

        public object c18Address { get; set; }

        public object c19SocialProfile { get; set; }

        public object c20URL { get; set; }

        public object c21RelatedNames { get; set; }

        public object c22IM { get; set; }

        public object c23Date { get; set; }

        public object c24SupplementalCompositeNameTerms { get; set; }
    }

    /// <summary>
    /// size is a blob that SQLite writes for each docid of the full-text index; it is carried as
    /// raw bytes and is not decoded here.
    /// </summary>
    public class ABPersonFullTextSearch_docsize
    {
        public long docid { get; set; }

        public byte[] size { get; set; }
    }

    /// <summary>
    /// level and idx are the non-nullable columns. start_block, leaves_end_block and end_block are
    /// block numbers that line up with blockid in ABPersonFullTextSearch_segments, and root is an
    /// opaque blob.
    /// </summary>
    public class ABPersonFullTextSearch_segdir
    {
        public long level { get; set; }

        public long idx { get; set; }

        public long? start_block { get; set; }

        public long? leaves_end_block { get; set; }

        public long? end_block { get; set; }

        public byte[] root { get; set; }
    }

    public class ABPersonFullTextSearch_segments
    {
        public long blockid { get; set; }

        public byte[] block { get; set; }
    }

    public class ABPersonFullTextSearch_stat
    {
        public long id { get; set; }

        public byte[] value { get; set; }
    }

    public class ABPersonLink
    {
        public long ROWID { get; set; }

        public long? PreferredImagePersonID { get; set; }

        public long? PreferredNamePersonID { get; set; }

        public string guid { get; set; }
    }

    public class ABPersonMultiValueDeletes
    {
        public long? record_id { get; set; }

        public long? property_id { get; set; }

        public long? identifier { get; set; }

        public long? sequence_number { get; set; }

        public string record_uid { get; set; }

        public string identifier_uid { get; set; }
    }

    /// <summary>
    /// SearchKey and NameOnlySearchKey are byte arrays kept exactly as stored. person_id is
    /// nullable, so a key row need not point at a person.
    /// </summary>
    public class ABPersonSearchKey
    {
        public long? person_id { get; set; }

        public byte[] SearchKey { get; set; }

        public byte[] NameOnlySearchKey { get; set; }
    }

    public class ABPhoneLastFour
    {
        public long multivalue_id { get; set; }

        public string value { get; set; }
    }

    /// <summary>
    /// Enabled, Type and Capabilities are long? rather than bool or an enum, so whatever integer
    /// the column holds comes through unchanged and any test of it is the caller's. SyncData is
    /// opaque bytes.
    /// </summary>
    public class ABStore
    {
        public long ROWID { get; set; }

        public string Name { get; set; }

        public string ExternalIdentifier { get; set; }

        public long? Type { get; set; }

        public string ConstraintsPath { get; set; }

        public string ExternalModificationTag { get; set; }

        public string ExternalSyncTag { get; set; }

        public string StoreInternalIdentifier { get; set; }

        public long? AccountID { get; set; }

        public long? Enabled { get; set; }

        public byte[] SyncData { get; set; }

        public long? MeIdentifier { get; set; }

        public long? Capabilities { get; set; }

        public string guid { get; set; }
    }

    /// <summary>
    /// Shares its name with CalendarEntity.ClientCursor in another namespace. Code that imports
    /// both namespaces must qualify the name, or the compiler reports an ambiguous reference.
    /// </summary>
    public class ClientCursor
    {
        public long ROWID { get; set; }

        public long? store_id { get; set; }

        public long? latest_consumed_sequence_number { get; set; }

        public double? latest_consumed_timestamp { get; set; }

        public string client_identifier { get; set; }
    }

    /// <summary>
    /// Unlike the calendar namespace's class of the same name, this one also maps store_id.
    /// </summary>
    public class ClientCursorConsumed
    {
        public long? store_id { get; set; }

        public long? consumed_entity_class { get; set; }

        public long? consumed_entity_id { get; set; }

        public long? consumed_change_id { get; set; }

        public long? sequence_number { get; set; }

        public string client_identifier { get; set; }
    }

    public class ClientSequence
    {
        public long? sequence_number { get; set; }

        public string client_identifier { get; set; }
    }

    /// <summary>
    /// LanguageIndex, StoreID and number are object, so each arrives as whatever value type the
    /// mapper produces; Section is the only strongly typed column.
    /// </summary>
    public class FirstSortSectionCount
    {
        public object LanguageIndex { get; set; }

        public string Section { get; set; }

        public object StoreID { get; set; }

        public object number { get; set; }
    }

    /// <summary>
    /// Same shape as FirstSortSectionCount, but Type replaces StoreID and is an int?, the only
    /// 32-bit number in this file.
    /// </summary>
    public class FirstSortSectionCountTotal
    {
        public object LanguageIndex { get; set; }

        public string Section { get; set; }

        public int? Type { get; set; }

        public object number { get; set; }
    }

    /// <summary>
    /// Same columns as FirstSortSectionCount, kept as a separate class so that it binds to its own
    /// table by name.
    /// </summary>
    public class LastSortSectionCount
    {
        public object LanguageIndex { get; set; }

        public string Section { get; set; }

        public object StoreID { get; set; }

        public object number { get; set; }
    }

    public class LastSortSectionCountTotal
    {
        public object LanguageIndex { get; set; }

        public string Section { get; set; }

        public int? Type { get; set; }

        public object number { get; set; }
    }

    /// <summary>
    /// Named after SQLite's internal table that records the highest key used by each AUTOINCREMENT
    /// table. That table declares no column types, so both properties are object.
    /// </summary>
    public class sqlite_sequence
    {
        public object name { get; set; }

        public object seq { get; set; }
    }

    /// <summary>
    /// Plain string key/value pairs. The leading underscore is part of the class name and so of the
    /// table name it binds to.
    /// </summary>
    public class _SqliteDatabaseProperties
    {
        public string key { get; set; }

        public string value { get; set; }
    }
}
