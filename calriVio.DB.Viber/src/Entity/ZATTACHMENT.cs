/*
 * Holds one row of the ZATTACHMENT table, keyed on Z_PK. Integer columns map to int?, two columns
 * map to float?, text columns to strings, and ZENCRYPTIONPARAMS to raw bytes. Each property's
 * FieldAttribute gives the column name and the DataType that the data-access layer reads. The
 * class only carries values and has no logic or checks of its own.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    [TableAttribute(Name = "ZATTACHMENT", PkField = "Z_PK")]
    public class ZATTACHMENT
    {
        public ZATTACHMENT()
        {
        }

        /// <summary>
        /// Z_PK is the key named in PkField and is not nullable, so it is 0 on a fresh object.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_ENT")]
        public int? Z_ENT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_OPT")]
        public int? Z_OPT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZCACHEPOLICY")]
        public int? ZCACHEPOLICY { get; set; }

        /// <summary>
        /// ZFILESIZE is an int?, so a size above int.MaxValue (2,147,483,647) cannot be held here,
        /// while ViberAttachmentModel.AttaFileSize is a long.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZFILESIZE")]
        public int? ZFILESIZE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZGALLERYTYPE")]
        public int? ZGALLERYTYPE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZIDTYPE")]
        public int? ZIDTYPE { get; set; }

        /// <summary>
        /// Flag-like columns such as ZISFORMATTED and ZISFROMPUBLICGROUP stay int? rather than
        /// bool, so both the raw stored integer and a null are kept.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZISFORMATTED")]
        public int? ZISFORMATTED { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZISFROMPUBLICGROUP")]
        public int? ZISFROMPUBLICGROUP { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZMAXALLOWEDFILESIZE")]
        public int? ZMAXALLOWEDFILESIZE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZMAXALLOWEDTHUMBNAILSIZE")]
        public int? ZMAXALLOWEDTHUMBNAILSIZE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZMEDIADOWNLOADTYPE")]
        public int? ZMEDIADOWNLOADTYPE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZSEQ")]
        public int? ZSEQ { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZUID")]
        public int? ZUID { get; set; }

        /// <summary>
        /// ZDURATION and ZRANGE carry the Int tag but are float?, so the properties can hold
        /// fractional values; a float keeps about seven significant digits.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZDURATION")]
        public float? ZDURATION { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZRANGE")]
        public float? ZRANGE { get; set; }

        /// <summary>
        /// ZID is text rather than an integer, and it is a separate column from the integer ZUID
        /// above.
        /// </summary>
        [FieldAttribute(DataType = DataType.String, Name = "ZID")]
        public string ZID { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZANIMATEDMESSAGEINFO")]
        public string ZANIMATEDMESSAGEINFO { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZBUCKET")]
        public string ZBUCKET { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZFILEHASH")]
        public string ZFILEHASH { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZFILENAME")]
        public string ZFILENAME { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZMETADATA")]
        public string ZMETADATA { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZNAME")]
        public string ZNAME { get; set; }

        /// <summary>
        /// Text columns keep whatever string the row holds, and no path or URL checking happens
        /// here.
        /// </summary>
        [FieldAttribute(DataType = DataType.String, Name = "ZPHOTOLIBRARYASSETIDENTIFIER")]
        public string ZPHOTOLIBRARYASSETIDENTIFIER { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZPICTUREDOODLETYPE")]
        public string ZPICTUREDOODLETYPE { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZSTATE")]
        public string ZSTATE { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZTHUMBNAILBUCKET")]
        public string ZTHUMBNAILBUCKET { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZTHUMBNAILID")]
        public string ZTHUMBNAILID { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZTHUMBNAILURL")]
        public string ZTHUMBNAILURL { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZTYPE")]
        public string ZTYPE { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZURL")]
        public string ZURL { get; set; }

        /// <summary>
        /// ZENCRYPTIONPARAMS is left as raw bytes and is never decoded in this class.
        /// </summary>
        [FieldAttribute(DataType = DataType.BLOB, Name = "ZENCRYPTIONPARAMS")]
        public byte[] ZENCRYPTIONPARAMS { get; set; }
    }
}
