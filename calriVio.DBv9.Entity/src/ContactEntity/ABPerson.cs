/*
 * Holds one person row as auto-properties with no logic, covering names with their phonetic and
 * sort forms, organization details, dates and external sync fields. Only ROWID is non-nullable;
 * all other numbers are nullable long and text stays string, so absent values remain null.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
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
        public Nullable<long> Kind { get; set; } 
        /// <summary>
        /// Birthday and AlternateBirthday are strings, not DateTime, so no date parsing or
        /// validation happens here.
        /// </summary>
        public string Birthday { get; set; } 
        public string JobTitle { get; set; } 
        public string Nickname { get; set; } 
        public string Prefix { get; set; } 
        public string Suffix { get; set; } 
        public string FirstSort { get; set; } 
        public string LastSort { get; set; } 
        /// <summary>
        /// CreationDate and ModificationDate are raw numbers with no unit conversion.
        /// </summary>
        public Nullable<long> CreationDate { get; set; } 
        public Nullable<long> ModificationDate { get; set; } 
        public string CompositeNameFallback { get; set; } 
        public string ExternalIdentifier { get; set; } 
        public string ExternalModificationTag { get; set; } 
        public string ExternalUUID { get; set; } 
        public Nullable<long> StoreID { get; set; } 
        public string DisplayName { get; set; } 
        /// <summary>
        /// ExternalRepresentation is kept as raw bytes and is not decoded here.
        /// </summary>
        public Byte[] ExternalRepresentation { get; set; } 
        public string FirstSortSection { get; set; } 
        public string LastSortSection { get; set; } 
        public Nullable<long> FirstSortLanguageIndex { get; set; } 
        public Nullable<long> LastSortLanguageIndex { get; set; } 
        /// <summary>
        /// PersonLink is a plain nullable number; no property here loads the linked ABPersonLink
        /// record.
        /// </summary>
        public Nullable<long> PersonLink { get; set; } 
        public string ImageURI { get; set; } 
        public Nullable<long> IsPreferredName { get; set; } 
        public string guid { get; set; }
        /// <summary>
        /// PhonemeData and MapsData are plain strings, and nothing here parses their content.
        /// </summary>
        public string PhonemeData { get; set; }
        public string AlternateBirthday { get; set; }
        public string MapsData { get; set; }
        public string FirstPronunciation { get; set; }
        public string MiddlePronunciation { get; set; }
        public string LastPronunciation { get; set; }
        public string OrganizationPhonetic { get; set; }
        public string OrganizationPronunciation { get; set; }
        public string PreviousFamilyName { get; set; }
    }
}
