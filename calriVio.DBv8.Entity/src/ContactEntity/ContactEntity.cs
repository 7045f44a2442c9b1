/*
 * Mirrors the contact database with one class per table and one property per column, so records
 * can be loaded and shown without any logic here. Accounts, stores, groups, people and
 * multi-values carry int ROWID or UID keys. Change, member and multi-value rows hold other int
 * columns that a reader matches against those keys, and nothing checks that a match exists. The
 * full-text search classes and the sort-section counts keep many columns as object or byte[], so
 * that data arrives untyped and must be checked, cast or decoded before use.
 */
using System;

namespace calriVio.DBv8.Entity.ContactEntity
{
    public partial class ABAccount
    {

        /// <summary>
        /// Required int key, while Flags and DefaultSourceID are nullable and may be missing.
        /// </summary>
        public int ROWID{get;set;}

        public string AccountIdentifier{get;set;}

        public Nullable<int> Flags{get;set;}

        public Nullable<int> DefaultSourceID{get;set;}
    }

    public partial class ABGroup
    {

        public int ROWID{get;set;}

        public string Name{get;set;}

        public string ExternalIdentifier{get;set;}

        public Nullable<int> StoreID{get;set;}

        public string ExternalModificationTag{get;set;}

        /// <summary>
        /// Raw blob, not decoded here. ABPerson carries a column of the same name and type.
        /// </summary>
        public byte[] ExternalRepresentation{get;set;}

        public string ExternalUUID{get;set;}

    }

    public partial class ABGroupChanges
    {
        /// <summary>
        /// record is nullable here but a plain int in ABPersonBasicChanges, so only this class can
        /// hold a change row with no record value.
        /// </summary>
        public Nullable<int> record{get;set;}

        public Nullable<int> type{get;set;}

        public string ExternalIdentifier{get;set;}

        public Nullable<int> StoreID{get;set;}
    }

    public partial class ABGroupMembers
    {
        /// <summary>
        /// UID is the only required column. group_id, member_type and member_id may each be null.
        /// </summary>
        public int UID{get;set;}

        public Nullable<int> group_id{get;set;}

        public Nullable<int> member_type{get;set;}

        public Nullable<int> member_id{get;set;}
    }

    public partial class ABMultiValue
    {
        /// <summary>
        /// Ties one string value to a record through the nullable record_id. label is stored as an
        /// int, not as text.
        /// </summary>
        public int UID{get;set;}

        public Nullable<int> record_id{get;set;}

        public Nullable<int> property{get;set;}

        public Nullable<int> identifier{get;set;}

        public Nullable<int> label{get;set;}

        public string value{get;set;}

        public string guid{get;set;}
    }

    public partial class ABMultiValueEntry
    {
        /// <summary>
        /// key is a nullable int, not a key string, and value is the only text column.
        /// </summary>
        public Nullable<int> parent_id{get;set;}

        public Nullable<int> key{get;set;}

        public string value{get;set;}
    }

    public partial class ABMultiValueEntryKey
    {

        /// <summary>
        /// Holds a single string and no id column, so rows can be told apart only by their text or
        /// their order.
        /// </summary>
        public string value{get;set;}

    }

    public partial class ABMultiValueLabel
    {

        /// <summary>
        /// Same single-column shape as ABMultiValueEntryKey.
        /// </summary>
        public string value{get;set;}

    }

    public partial class ABPerson
    {
        /// <summary>
        /// Wide person row with each name part, phonetic form and sort key as its own string. Any
        /// of them may be null, so code that builds a display name has to cope with gaps.
        /// </summary>
        public int ROWID{get;set;}

        public string First{get;set;}

        public string Last{get;set;}

        public string Middle{get;set;}

        public string FirstPhonetic{get;set;}

        public string MiddlePhonetic{get;set;}

        public string LastPhonetic{get;set;}

        public string Organization{get;set;}

        public string Department{get;set;}

        public string Note{get;set;}

        public Nullable<int> Kind{get;set;}

        /// <summary>
        /// Kept as a string, not a date type, so it is neither parsed nor checked here.
        /// AlternateBirthday below is the same.
        /// </summary>
        public string Birthday{get;set;}

        public string JobTitle{get;set;}

        public string Nickname{get;set;}

        public string Prefix{get;set;}

        public string Suffix{get;set;}

        public string FirstSort{get;set;}

        public string LastSort{get;set;}

        /// <summary>
        /// Creation and modification dates are Nullable&lt;int&gt;, which limits them to the 32-bit
        /// range and gives null when absent.
        /// </summary>
        public Nullable<int> CreationDate{get;set;}

        public Nullable<int> ModificationDate{get;set;}

        public string CompositeNameFallback{get;set;}

        public string ExternalIdentifier{get;set;}

        public string ExternalModificationTag{get;set;}

        public string ExternalUUID{get;set;}

        public Nullable<int> StoreID{get;set;}

        public string DisplayName{get;set;}

        /// <summary>
        /// Raw blob carried through unchanged.
        /// </summary>
        public byte[] ExternalRepresentation{get;set;}

        public string FirstSortSection{get;set;}

        public string LastSortSection{get;set;}

        public Nullable<int> FirstSortLanguageIndex{get;set;}

        public Nullable<int> LastSortLanguageIndex{get;set;}

        public Nullable<int> PersonLink{get;set;}

        public string ImageURI{get;set;}

        public Nullable<int> IsPreferredName{get;set;}

        public string guid{get;set;}

        public string PhonemeData{get;set;}

        public string AlternateBirthday{get;set;}

        public string MapsData{get;set;}

    }

    public partial class ABPersonBasicChanges
    {
        /// <summary>
        /// record is a required int here, unlike the nullable record in ABPersonChanges.
        /// </summary>
        public int record{get;set;}

        public Nullable<int> type{get;set;}

        public Nullable<int> sequenceNumber{get;set;}

    }

    public partial class ABPersonChanges
    {
        public Nullable<int> record{get;set;}

        public Nullable<int> type{get;set;}

        public Nullable<int> Image{get;set;}

        public string ExternalIdentifier{get;set;}

        public Nullable<int> StoreID{get;set;}
    }

    public partial class ABPersonFullTextSearch_content
    {
        /// <summary>
        /// docid is the only typed column. Every c0 to c23 column is object, so each value keeps
        /// whatever runtime type the loader gives it, and readers must check for null before
        /// casting or calling ToString.
        /// </summary>
        public int docid{get;set;}

        public object c0First{get;set;}

        public object c1Last{get;set;}

        public object c2Middle{get;set;}

        public object c3FirstPhonetic{get;set;}

        public object c4MiddlePhonetic{get;set;}

        public object c5LastPhonetic{get;set;}

        public object c6Organization{get;set;}

        public object c7Department{get;set;}

        public object c8Note{get;set;}

        public object c9Birthday{get;set;}

        public object c10JobTitle{get;set;}

        public object c11Nickname{get;set;}

        public object c12Prefix{get;set;}

        public object c13Suffix{get;set;}

        public object c14DisplayName{get;set;}

        public object c15Phone{get;set;}

        public object c16Email{get;set;}

        public object c17Address{get;set;}

        public object c18SocialProfile{get;set;}

        public object c19URL{get;set;}

        public object c20RelatedNames{get;set;}

        public object c21IM{get;set;}

        public object c22Date{get;set;}

        public object c23SupplementalCompositeNameTerms{get;set;}
    }

    public partial class ABPersonFullTextSearch_docsize
    {

        public int docid{get;set;}

        /// <summary>
        /// Blob kept unparsed, keyed by the required docid.
        /// </summary>
        public byte[] size{get;set;}

    }

    public partial class ABPersonFullTextSearch_segdir
    {
        /// <summary>
        /// level and idx are required ints, the three block numbers are nullable and root is a raw
        /// blob.
        /// </summary>
        public int level{get;set;}

        public int idx{get;set;}

        public Nullable<int> start_block{get;set;}

        public Nullable<int> leaves_end_block{get;set;}

        public Nullable<int> end_block{get;set;}

        public byte[] root{get;set;}
    }


    public partial class ABPersonFullTextSearch_segments
    {
        /// <summary>
        /// Pairs a required int with an opaque blob. Nothing here interprets block.
        /// </summary>
        public int blockid{get;set;}

        public byte[] block{get;set;}
    }

    public partial class ABPersonFullTextSearch_stat
    {
        public int id{get;set;}

        public byte[] value{get;set;}
    }

    public partial class ABPersonLink
    {
        public int ROWID{get;set;}

        public Nullable<int> PreferredImagePersonID{get;set;}

        public Nullable<int> PreferredNamePersonID{get;set;}
    }

    public partial class ABPersonMultiValueDeletes
    {
        public Nullable<int> record_id{get;set;}

        public Nullable<int> property_id{get;set;}

        public Nullable<int> identifier{get;set;}
    }

    public partial class ABPersonSearchKey
    {
        /// <summary>
        /// person_id is nullable and both search keys are raw blobs, so nothing here links them to
        /// ABPerson or decodes them.
        /// </summary>
        public Nullable<int> person_id{get;set;}

        public byte[] SearchKey{get;set;}

        public byte[] NameOnlySearchKey{get;set;}
    }

    public partial class ABPhoneLastFour
    {
        /// <summary>
        /// multivalue_id is a required int and value is a plain string.
        /// </summary>
        public int multivalue_id{get;set;}

        public string  value{get;set;}

    }

    public partial class ABRecent
    {
        public Nullable<int> date{get;set;}

        /// <summary>
        /// name and value are object, so their runtime type is settled only when a row is loaded,
        /// and date is a nullable int.
        /// </summary>
        public object name{get;set;}

        public Nullable<int> property{get;set;}

        public object value{get;set;}

    }

    public partial class ABStore
    {
        public int ROWID{get;set;}

        public string Name{get;set;}

        public string ExternalIdentifier{get;set;}

        public Nullable<int> Type{get;set;}

        public string ConstraintsPath{get;set;}

        public string ExternalModificationTag{get;set;}

        public string ExternalSyncTag{get;set;}

        public string StoreInternalIdentifier{get;set;}

        public Nullable<int> AccountID{get;set;}

        public Nullable<int> Enabled{get;set;}

        public byte[] SyncData{get;set;}

        public Nullable<int> MeIdentifier{get;set;}

        public Nullable<int> Capabilities{get;set;}
    }

    public partial class FirstSortSectionCount
    {
        /// <summary>
        /// LanguageIndex, StoreID and number are object, so counts come back untyped and must be
        /// converted before arithmetic. Only Section is a string.
        /// </summary>
        public object LanguageIndex{get;set;}

        public string Section{get;set;}

        public object StoreID{get;set;}

        public object number{get;set;}
    }

    public partial class FirstSortSectionCountTotal
    {
        /// <summary>
        /// The Total variant keeps the same untyped LanguageIndex and number but replaces StoreID
        /// with a nullable int Type.
        /// </summary>
        public object LanguageIndex{get;set;}

        public string Section{get;set;}

        public Nullable<int> Type{get;set;}

        public object number{get;set;}
    }

    public partial class LastSortSectionCount
    {
        public object LanguageIndex{get;set;}

        public string Section{get;set;}

        public object StoreID{get;set;}

        public object number{get;set;}
    }

    public partial class LastSortSectionCountTotal
    {
        public object LanguageIndex{get;set;}

        public string Section{get;set;}

        public Nullable<int> Type{get;set;}

        public object number{get;set;}
    }

    public partial class _SqliteDatabaseProperties
    {
        /// <summary>
        /// Separate type from the message and call history classes of this name, with the same
        /// key/value shape.
        /// </summary>
        public string key{get;set;}

        public string value{get;set;}
    }

}
