/*
 * Contact row keyed by a non-nullable ROWID. Every other column is nullable or a reference type,
 * so missing cells stay null. Names, phonetic and pronunciation variants, sort keys and external
 * sync data are stored as they are. Nothing here combines them into a display name or validates
 * them.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABPerson {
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
        /// Birthday and AlternateBirthday are strings, not DateTime; this class does no parsing, so
        /// format checks belong to the caller.
        /// </summary>
        public string Birthday { get; set; }
        public string JobTitle { get; set; }
        public string Nickname { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        /// <summary>
        /// FirstSort, LastSort and their Section and LanguageIndex fields are stored values; this
        /// class does not recompute them when First or Last change.
        /// </summary>
        public string FirstSort { get; set; }
        public string LastSort { get; set; }
        /// <summary>
        /// CreationDate and ModificationDate are int? and are not converted to DateTime here.
        /// </summary>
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
        /// <summary>
        /// PersonLink is a nullable int; nothing here checks it against ABPersonLink rows.
        /// </summary>
        public int? PersonLink { get; set; }
        public string ImageURI { get; set; }
        public int? IsPreferredName { get; set; }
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
        public string DowntimeWhitelist { get; set; }
        public string ImageType { get; set; }
        /// <summary>
        /// ImageHash and MemojiMetadata are raw byte[] values left undecoded.
        /// </summary>
        public byte[] ImageHash { get; set; }
        public byte[] MemojiMetadata { get; set; }
    }
}
