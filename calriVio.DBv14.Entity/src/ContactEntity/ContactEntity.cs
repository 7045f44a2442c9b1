/*
 * Maps the contact database's tables to plain SqlSugar entity classes: people, groups and group
 * members, accounts and stores, multi-value rows and their entries, change logs, client cursors,
 * sort-section counts and the tables behind full-text search of people. Each class and property
 * name has to match its table and column exactly, since no attributes rename them. Links such as
 * record_id, group_id, member_id, person_id, store_id and PersonLink are plain nullable numbers
 * with no navigation properties, so rows are joined only in the queries callers write. Columns
 * declared as object keep whatever runtime type the provider returns.
 */
using System;
using SqlSugar;

namespace calriVio.DBv14.Entity.ContactEntity
{
    /// <summary>
    /// One row per account. ROWID is the only non-nullable column, and AccountIdentifier and guid
    /// are free strings. DefaultSourceID is a bare long? with no navigation property, so finding
    /// the row it refers to takes a separate query. Flags is one long?, so treating it as separate
    /// flags is left to calling code, and null stays distinct from 0.
    /// </summary>
    public class ABAccount
    {
           /// <summary>
           /// Starts ROWID at 0 and every other column at null.
           /// </summary>
           public ABAccount(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           public long ROWID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string AccountIdentifier {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? Flags {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? DefaultSourceID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string guid {get;set;}

    }

    /// <summary>
    /// One row per group. StoreID is long?, so a group read with no store keeps null rather than 0,
    /// and nothing here ties it to an ABStore instance. ExternalRepresentation is byte[] and passes
    /// through undecoded, while ExternalIdentifier, ExternalModificationTag and ExternalUUID are
    /// strings. The class does not keep these External* values consistent with Name or with each
    /// other.
    /// </summary>
    public class ABGroup
    {
           /// <summary>
           /// Starts ROWID at 0 and all other columns at null, StoreID included.
           /// </summary>
           public ABGroup(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long ROWID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Name {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ExternalIdentifier {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? StoreID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ExternalModificationTag {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] ExternalRepresentation {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ExternalUUID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string guid {get;set;}

    }

    /// <summary>
    /// A change-log row with no key of its own. The @ only lets C# take record as an identifier;
    /// the property is named record, and that is the column the ORM matches. ABPersonChanges and
    /// the calendar *Changes classes open the same way, with record, type and sequence_number.
    /// ExternalIdentifier, StoreID and guid repeat the ABGroup columns of those names. Reading
    /// changes in order means sorting on sequence_number in the query, because nothing here orders
    /// them.
    /// </summary>
    public class ABGroupChanges
    {
           /// <summary>
           /// Leaves every column null, since none is declared non-nullable.
           /// </summary>
           public ABGroupChanges(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? @record {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? type {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? sequence_number {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ExternalIdentifier {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? StoreID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string guid {get;set;}

    }

    /// <summary>
    /// One row per group membership, keyed by the non-nullable UID. group_id, member_type and
    /// member_id are all long?. member_id is kept beside member_type as plain numbers, so deciding
    /// what a member_id refers to is left to callers. Because each row has one group_id, a member
    /// placed in two groups takes two rows that differ in group_id.
    /// </summary>
    public class ABGroupMembers
    {
           /// <summary>
           /// Starts UID at 0 and the other three columns at null. UID is not generated here, so
           /// two new rows both carry 0 until it is assigned.
           /// </summary>
           public ABGroupMembers(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long UID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? group_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? member_type {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? member_id {get;set;}

    }

    /// <summary>
    /// One value attached to a record, keyed by the non-nullable UID. record_id, property,
    /// identifier and label are long? numbers, and value is the only text column, so any formatting
    /// in value, such as spaces or a leading +, is kept as stored. label is a number here, while
    /// ABMultiValueLabel keeps its rows as strings, and no link between the two is expressed in
    /// these classes.
    /// </summary>
    public class ABMultiValue
    {
           /// <summary>
           /// Starts UID at 0 and leaves every other column null.
           /// </summary>
           public ABMultiValue(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long UID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? record_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? property {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? identifier {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? label {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string value {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string guid {get;set;}

    }

    /// <summary>
    /// Rows of parent_id, key and value, with no identifying property of their own, so rows can be
    /// told apart only by their column values. key is long? here, while ABMultiValueEntryKey holds
    /// only string values, so the two are not joined by type in these classes.
    /// </summary>
    public class ABMultiValueEntry
    {
           /// <summary>
           /// Leaves parent_id, key and value null.
           /// </summary>
           public ABMultiValueEntry(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? parent_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? key {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string value {get;set;}

    }

    /// <summary>
    /// Has one string column, value, and nothing else, so a row is identified only by its text, and
    /// two rows with equal text cannot be told apart through this class.
    /// </summary>
    public class ABMultiValueEntryKey
    {
           public ABMultiValueEntryKey(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string value {get;set;}

    }

    /// <summary>
    /// Same single-column shape as ABMultiValueEntryKey; only the class name, and with it the table
    /// matched, differs.
    /// </summary>
    public class ABMultiValueLabel
    {
           public ABMultiValueLabel(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string value {get;set;}

    }

    /// <summary>
    /// One person row, keyed by the non-nullable ROWID. Birthday and AlternateBirthday are strings,
    /// so they are read as stored text with no date parsing, while CreationDate and
    /// ModificationDate are long? numbers. FirstSort, LastSort and their Section and LanguageIndex
    /// columns sit beside the name columns, and this class does not keep them in step. Code that
    /// edits First or Last and writes the row back leaves the sort columns unchanged unless it sets
    /// them as well. ImageHash and ExternalRepresentation are byte[] and pass through undecoded.
    /// </summary>
    public class ABPerson
    {
           /// <summary>
           /// Starts ROWID at 0 and all other columns at null, so a person built here and inserted
           /// gets no sort keys, dates or display name unless the caller sets them.
           /// </summary>
           public ABPerson(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long ROWID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string First {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Last {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Middle {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string FirstPhonetic {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string MiddlePhonetic {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string LastPhonetic {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Organization {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Department {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Note {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? Kind {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Birthday {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string JobTitle {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Nickname {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Prefix {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Suffix {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string FirstSort {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string LastSort {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? CreationDate {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? ModificationDate {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string CompositeNameFallback {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ExternalIdentifier {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ExternalModificationTag {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ExternalUUID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? StoreID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string DisplayName {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] ExternalRepresentation {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string FirstSortSection {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string LastSortSection {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? FirstSortLanguageIndex {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? LastSortLanguageIndex {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? PersonLink {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ImageURI {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? IsPreferredName {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string guid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string PhonemeData {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string AlternateBirthday {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string MapsData {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string FirstPronunciation {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string MiddlePronunciation {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string LastPronunciation {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string OrganizationPhonetic {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string OrganizationPronunciation {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string PreviousFamilyName {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string PreferredLikenessSource {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string PreferredPersonaIdentifier {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string PreferredChannel {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string DowntimeWhitelist {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ImageType {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] ImageHash {get;set;}

    }

    /// <summary>
    /// A change-log row for people with no key of its own, opening with record, type and
    /// sequence_number as ABGroupChanges does. Image and Changes are long? here. ABPerson has no
    /// Image column and keeps image data in ImageURI, ImageType and ImageHash, so this class does
    /// not carry a change row's Image to or from a person. PersonLink, StoreID, ExternalIdentifier
    /// and guid repeat the ABPerson columns of those names.
    /// </summary>
    public class ABPersonChanges
    {
           /// <summary>
           /// Leaves every column null, since none is declared non-nullable.
           /// </summary>
           public ABPersonChanges(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? @record {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? type {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? sequence_number {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? Image {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ExternalIdentifier {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? StoreID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? PersonLink {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string guid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? Changes {get;set;}

    }

    /// <summary>
    /// Mirrors the content table that SQLite's full-text module keeps for a full-text table named
    /// ABPersonFullTextSearch. docid is the only non-nullable column. c0First through
    /// c24SupplementalCompositeNameTerms are object, so each holds whatever type the provider
    /// returns. The cN prefix gives each column's zero-based position followed by its name, so
    /// c16Phone is the seventeenth text column. The module keeps this table and the _docsize,
    /// _segdir, _segments and _stat tables consistent with one another, so they are read or changed
    /// as a set.
    /// </summary>
    public class ABPersonFullTextSearch_content
    {
           /// <summary>
           /// Starts docid at 0 and all 25 cN columns at null.
           /// </summary>
           public ABPersonFullTextSearch_content(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long docid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c0First {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c1Last {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c2Middle {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c3FirstPhonetic {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c4MiddlePhonetic {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c5LastPhonetic {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c6Organization {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c7OrganizationPhonetic {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c8Department {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c9Note {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c10Birthday {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c11JobTitle {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c12Nickname {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c13Prefix {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c14Suffix {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c15DisplayName {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c16Phone {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c17Email {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c18Address {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c19SocialProfile {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c20URL {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c21RelatedNames {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c22IM {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c23Date {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object c24SupplementalCompositeNameTerms {get;set;}

    }

    /// <summary>
    /// Holds one size blob per docid, matched to rows of ABPersonFullTextSearch_content by docid.
    /// size is byte[] and passes through undecoded.
    /// </summary>
    public class ABPersonFullTextSearch_docsize
    {
           /// <summary>
           /// Starts docid at 0 and size at null.
           /// </summary>
           public ABPersonFullTextSearch_docsize(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long docid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] size {get;set;}

    }

    /// <summary>
    /// level and idx are the two non-nullable columns. start_block, leaves_end_block and end_block
    /// are long? numbers, and root is byte[] passed through undecoded.
    /// </summary>
    public class ABPersonFullTextSearch_segdir
    {
           /// <summary>
           /// Starts level and idx at 0, so two new rows share the pair 0, 0 until both are
           /// assigned.
           /// </summary>
           public ABPersonFullTextSearch_segdir(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long level {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long idx {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? start_block {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? leaves_end_block {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? end_block {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] root {get;set;}

    }

    /// <summary>
    /// Each row stores one block as byte[] under the non-nullable blockid. The bytes pass through
    /// undecoded.
    /// </summary>
    public class ABPersonFullTextSearch_segments
    {
           public ABPersonFullTextSearch_segments(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long blockid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] block {get;set;}

    }

    /// <summary>
    /// Stores a byte[] value under a non-nullable id. The bytes pass through undecoded.
    /// </summary>
    public class ABPersonFullTextSearch_stat
    {
           public ABPersonFullTextSearch_stat(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] value {get;set;}

    }

    /// <summary>
    /// One row per link, keyed by ROWID. PreferredImagePersonID and PreferredNamePersonID are long?
    /// numbers, and ABPerson and ABPersonChanges each carry a PersonLink number. Nothing in these
    /// classes makes any of those numbers match a ROWID, so keeping them consistent rests on
    /// calling code and the database.
    /// </summary>
    public class ABPersonLink
    {
           /// <summary>
           /// Starts ROWID at 0 and the two preferred ids and guid at null.
           /// </summary>
           public ABPersonLink(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long ROWID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? PreferredImagePersonID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? PreferredNamePersonID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string guid {get;set;}

    }

    /// <summary>
    /// Each row holds record_id, property_id, identifier and sequence_number as numbers beside
    /// record_uid and identifier_uid as strings, with no key of its own. The column is named
    /// property_id here but property in ABMultiValue, so code copying values between the two must
    /// map that name by hand.
    /// </summary>
    public class ABPersonMultiValueDeletes
    {
           public ABPersonMultiValueDeletes(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? record_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? property_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? identifier {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? sequence_number {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string record_uid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string identifier_uid {get;set;}

    }

    /// <summary>
    /// Holds SearchKey and NameOnlySearchKey as byte[] per person_id, with no key property of its
    /// own. The bytes pass through undecoded, and nothing here prevents more than one row for a
    /// person_id.
    /// </summary>
    public class ABPersonSearchKey
    {
           public ABPersonSearchKey(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? person_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] SearchKey {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] NameOnlySearchKey {get;set;}

    }

    /// <summary>
    /// Pairs a non-nullable multivalue_id with a string value. Because value is a string, leading
    /// zeros survive: a stored 0042 reads back as "0042", where a numeric property would give 42.
    /// </summary>
    public class ABPhoneLastFour
    {
           /// <summary>
           /// Starts multivalue_id at 0 and value at null.
           /// </summary>
           public ABPhoneLastFour(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long multivalue_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string value {get;set;}

    }

    /// <summary>
    /// One row per store, keyed by ROWID. LastSyncDate is a string here, unlike the long? dates in
    /// ABPerson, so it is read as stored text with no parsing. SyncData is byte[] passed through
    /// undecoded. Enabled, Type and Capabilities are long? numbers, so null, 0 and 1 stay distinct
    /// in Enabled instead of collapsing to a bool. AccountID is a bare number, and nothing here
    /// ties it to an ABAccount instance.
    /// </summary>
    public class ABStore
    {
           /// <summary>
           /// Starts ROWID at 0 and every other column at null, Enabled included.
           /// </summary>
           public ABStore(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long ROWID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Name {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ExternalIdentifier {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? Type {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ConstraintsPath {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ExternalModificationTag {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string ExternalSyncTag {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string StoreInternalIdentifier {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? AccountID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? Enabled {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public byte[] SyncData {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? MeIdentifier {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? Capabilities {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string guid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string LastSyncDate {get;set;}

    }

    /// <summary>
    /// Cursor rows keyed by ROWID. latest_consumed_sequence_number is long? while
    /// latest_consumed_timestamp is double?; the two are kept separately, and neither is derived
    /// from the other. client_identifier is the string shared with ClientCursorConsumed and
    /// ClientSequence, and rows across the three tables are matched on it in the query.
    /// </summary>
    public class ClientCursor
    {
           public ClientCursor(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long ROWID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? store_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? latest_consumed_sequence_number {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public double? latest_consumed_timestamp {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string client_identifier {get;set;}

    }

    /// <summary>
    /// Rows of consumed entity and change ids with sequence_number and client_identifier, and no
    /// key property. consumed_entity_class, consumed_entity_id and consumed_change_id are long?, so
    /// a row read with any of them absent keeps null.
    /// </summary>
    public class ClientCursorConsumed
    {
           public ClientCursorConsumed(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? store_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? consumed_entity_class {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? consumed_entity_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? consumed_change_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? sequence_number {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string client_identifier {get;set;}

    }

    /// <summary>
    /// Has only sequence_number and client_identifier, with no key property, so a client's row is
    /// found by filtering on client_identifier. Nothing here stops two rows from having the same
    /// identifier.
    /// </summary>
    public class ClientSequence
    {
           public ClientSequence(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? sequence_number {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string client_identifier {get;set;}

    }

    /// <summary>
    /// Holds number per LanguageIndex, Section and StoreID. Every column but Section is object, so
    /// number keeps whatever runtime type the provider returns and must be checked before
    /// arithmetic; for example, a boxed long of 5 unboxes only as long, not as int.
    /// </summary>
    public class FirstSortSectionCount
    {
           public FirstSortSectionCount(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object LanguageIndex {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Section {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object StoreID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object number {get;set;}

    }

    /// <summary>
    /// Same shape as FirstSortSectionCount, but with Type as int? in place of StoreID. Type is
    /// int?, unlike the long? columns elsewhere, while LanguageIndex and number stay object.
    /// </summary>
    public class FirstSortSectionCountTotal
    {
           public FirstSortSectionCountTotal(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object LanguageIndex {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Section {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public int? Type {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object number {get;set;}

    }

    /// <summary>
    /// Same columns as FirstSortSectionCount, matched to a different table by its class name. The
    /// same object-typed rules apply to LanguageIndex, StoreID and number.
    /// </summary>
    public class LastSortSectionCount
    {
           public LastSortSectionCount(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object LanguageIndex {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Section {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object StoreID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object number {get;set;}

    }

    /// <summary>
    /// Same columns as FirstSortSectionCountTotal, with Type as int? and LanguageIndex and number
    /// as object. Only the class name, and with it the table, differs.
    /// </summary>
    public class LastSortSectionCountTotal
    {
           public LastSortSectionCountTotal(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object LanguageIndex {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string Section {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public int? Type {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object number {get;set;}

    }

    /// <summary>
    /// Same name and columns as the sqlite_sequence class in the MessageEntity namespace, but a
    /// separate type. With a using directive for both namespaces, the bare name is ambiguous, so
    /// one of them must be qualified.
    /// </summary>
    public class sqlite_sequence
    {
           /// <summary>
           /// Leaves name and seq null.
           /// </summary>
           public sqlite_sequence(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object name {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object seq {get;set;}

    }
}
