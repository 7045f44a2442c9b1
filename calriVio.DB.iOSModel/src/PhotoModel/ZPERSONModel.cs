/*
 * Maps one person row from the photo library to a property-only class: the reader sets each
 * auto-property and callers read them, with no logic in between. Z_PK is the only non-nullable
 * member; ZASSOCIATEDFACEGROUP, ZKEYFACE and ZMERGETARGETPERSON keep other rows' keys as nullable
 * longs, not loaded objects. Names and identifiers are strings and ZCONTACTMATCHINGDICTIONARY is
 * an undecoded byte array.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// If ZMERGETARGETPERSON names a row whose own ZMERGETARGETPERSON is set, nothing here follows
    /// or checks that chain, so a caller walking it must stop when a key repeats. ZAGETYPE,
    /// ZGENDERTYPE and the other type codes are raw numbers with no enum mapping in this class.
    /// </summary>
    public class ZPERSONModel
    {
        //
        // Summary:
        //     Z_PK
        public long Z_PK { get; set; }
        //
        // Summary:
        //     Z_ENT
        public long? Z_ENT { get; set; }
        //
        // Summary:
        //     Z_OPT
        public long? Z_OPT { get; set; }
        //
        // Summary:
        //     ZCLOUDDELETESTATE
        public long? ZCLOUDDELETESTATE { get; set; }
        //
        // Summary:
        //     ZCLOUDLOCALSTATE
        public long? ZCLOUDLOCALSTATE { get; set; }
        //
        // Summary:
        //     ZCLOUDVERIFIEDTYPE
        public long? ZCLOUDVERIFIEDTYPE { get; set; }
        //
        // Summary:
        //     ZFACECOUNT
        public long? ZFACECOUNT { get; set; }
        //
        // Summary:
        //     ZINPERSONNAMINGMODEL
        public long? ZINPERSONNAMINGMODEL { get; set; }
        //
        // Summary:
        //     ZKEYFACEPICKSOURCE
        public long? ZKEYFACEPICKSOURCE { get; set; }
        //
        // Summary:
        //     ZMANUALORDER
        public long? ZMANUALORDER { get; set; }
        //
        // Summary:
        //     ZTYPE
        public long? ZTYPE { get; set; }
        //
        // Summary:
        //     ZVERIFIEDTYPE
        public long? ZVERIFIEDTYPE { get; set; }
        //
        // Summary:
        //     ZASSOCIATEDFACEGROUP
        public long? ZASSOCIATEDFACEGROUP { get; set; }
        //
        // Summary:
        //     ZKEYFACE
        public long? ZKEYFACE { get; set; }
        //
        // Summary:
        //     ZMERGETARGETPERSON
        public long? ZMERGETARGETPERSON { get; set; }
        //
        // Summary:
        //     ZDISPLAYNAME
        public string ZDISPLAYNAME { get; set; }
        //
        // Summary:
        //     ZFULLNAME
        public string ZFULLNAME { get; set; }
        //
        // Summary:
        //     ZPERSONUUID
        public string ZPERSONUUID { get; set; }
        //
        // Summary:
        //     ZPERSONURI
        public string ZPERSONURI { get; set; }
        //
        // Summary:
        //     ZCONTACTMATCHINGDICTIONARY
        public byte[] ZCONTACTMATCHINGDICTIONARY { get; set; }
        //
        // Summary:
        //     ZAGETYPE
        public long? ZAGETYPE { get; set; }
        //
        // Summary:
        //     ZQUESTIONTYPE
        public long? ZQUESTIONTYPE { get; set; }
        //
        // Summary:
        //     ZGENDERTYPE
        public long? ZGENDERTYPE { get; set; }
        //
        // Summary:
        //     ZSUGGESTEDFORCLIENTTYPE
        public long? ZSUGGESTEDFORCLIENTTYPE { get; set; }
    }
}
