/*
 * Holds one contact row as settable properties: names, phonetic and pronunciation forms,
 * organisation details, dates, sort keys and image fields. No property has an initializer, so a
 * new instance holds null in every reference and nullable property and 0 in ROWID, the only
 * non-nullable column. Date-like columns come in two shapes: CreationDate and ModificationDate are
 * long?, while Birthday and AlternateBirthday are strings, so each needs its own conversion. Kind
 * and IsPreferredName are long? rather than bool or an enum, so whatever number the row holds is
 * kept unchanged.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABPersonModel
    {
        public long ROWID
        {
            get;
            set;
        }
        public string First
        {
            get;
            set;
        }
        public string Last
        {
            get;
            set;
        }
        public string Middle
        {
            get;
            set;
        }
        public string FirstPhonetic
        {
            get;
            set;
        }
        public string MiddlePhonetic
        {
            get;
            set;
        }
        public string LastPhonetic
        {
            get;
            set;
        }
        public string Organization
        {
            get;
            set;
        }
        public string Department
        {
            get;
            set;
        }
        public string Note
        {
            get;
            set;
        }
        public long? Kind
        {
            get;
            set;
        }
        /// <summary>
        /// Kept as text, not a DateTime, so no parsing happens here and a value in any format is
        /// stored as given.
        /// </summary>
        public string Birthday
        {
            get;
            set;
        }
        public string JobTitle
        {
            get;
            set;
        }
        public string Nickname
        {
            get;
            set;
        }
        public string Prefix
        {
            get;
            set;
        }
        public string Suffix
        {
            get;
            set;
        }
        public string FirstSort
        {
            get;
            set;
        }
        public string LastSort
        {
            get;
            set;
        }
        /// <summary>
        /// A raw number; this class applies no unit or epoch to it, so convert it where it is read.
        /// </summary>
        public long? CreationDate
        {
            get;
            set;
        }
        public long? ModificationDate
        {
            get;
            set;
        }
        public string CompositeNameFallback
        {
            get;
            set;
        }
        public string ExternalIdentifier
        {
            get;
            set;
        }
        public string ExternalModificationTag
        {
            get;
            set;
        }
        public string ExternalUUID
        {
            get;
            set;
        }
        public long? StoreID
        {
            get;
            set;
        }
        public string DisplayName
        {
            get;
            set;
        }
        /// <summary>
        /// Raw bytes held by reference, so changing the array after assigning it changes this
        /// instance too.
        /// </summary>
        public byte[] ExternalRepresentation
        {
            get;
            set;
        }
        /// <summary>
        /// FirstSortSection and LastSortSection are text while their language indexes below are
        /// long?, so each pair is read in two types.
        /// </summary>
        public string FirstSortSection
        {
            get;
            set;
        }
        public string LastSortSection
        {
            get;
            set;
        }
        public long? FirstSortLanguageIndex
        {
            get;
            set;
        }
        public long? LastSortLanguageIndex
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable long; null when the contact row has no value in this column.
        /// </summary>
        public long? PersonLink
        {
            get;
            set;
        }
        public string ImageURI
        {
            get;
            set;
        }
        public long? IsPreferredName
        {
            get;
            set;
        }
        public string guid
        {
            get;
            set;
        }
        public string PhonemeData
        {
            get;
            set;
        }
        public string AlternateBirthday
        {
            get;
            set;
        }
        public string MapsData
        {
            get;
            set;
        }
        public string FirstPronunciation
        {
            get;
            set;
        }
        public string MiddlePronunciation
        {
            get;
            set;
        }
        public string LastPronunciation
        {
            get;
            set;
        }
        public string OrganizationPhonetic
        {
            get;
            set;
        }
        public string OrganizationPronunciation
        {
            get;
            set;
        }
        public string PreviousFamilyName
        {
            get;
            set;
        }
        public string PreferredLikenessSource
        {
            get;
            set;
        }
        public string PreferredPersonaIdentifier
        {
            get;
            set;
        }
        public string PreferredChannel
        {
            get;
            set;
        }
        public string DowntimeWhitelist
        {
            get;
            set;
        }
        public string ImageType
        {
            get;
            set;
        }
        /// <summary>
        /// Raw bytes; stays null until set.
        /// </summary>
        public byte[] ImageHash
        {
            get;
            set;
        }
    }
}
