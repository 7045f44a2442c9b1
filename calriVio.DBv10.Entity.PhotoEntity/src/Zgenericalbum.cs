/*
 * Maps one row of the ZGENERICALBUM table for SqlSugar, which by default takes the table name from
 * the class name and each column name from a property name, so renaming the class or any property
 * stops it matching the table. Every integer and date except Z_PK is nullable, so a NULL column
 * reads as null rather than as a default such as 0. Date columns stay as double and are never
 * converted to DateTime here, so a read-then-write copy keeps the stored number exactly.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class ZGENERICALBUM
    {
        /// <summary>
        /// The only non-nullable integer in the class, so every row is expected to carry a key
        /// value.
        /// </summary>
        public Int64 Z_PK { get; set; }           // INTEGER PRIMARY KEY
        public Int64? Z_ENT { get; set; }           // INTEGER
        public Int64? Z_OPT { get; set; }           // INTEGER
        public Int64? ZCACHEDCOUNT { get; set; }           // INTEGER
        public Int64? ZCACHEDPHOTOSCOUNT { get; set; }           // INTEGER
        public Int64? ZCACHEDVIDEOSCOUNT { get; set; }           // INTEGER
        /// <summary>
        /// TIMESTAMP columns such as this one and ZSTARTDATE are read as raw doubles, so comparing
        /// the two compares the stored numbers directly.
        /// </summary>
        public double? ZENDDATE { get; set; }           // TIMESTAMP
        public Int64? ZCLOUDLOCALSTATE { get; set; }           // INTEGER
        public Int64? ZCUSTOMSORTASCENDING { get; set; }           // INTEGER
        public Int64? ZCUSTOMSORTKEY { get; set; }           // INTEGER
        /// <summary>
        /// Strings map VARCHAR columns and hold null when the column is NULL, so callers must test
        /// them before use.
        /// </summary>
        public string ZCUSTOMQUERYTYPE { get; set; }           // VARCHAR
        /// <summary>
        /// Kept as raw bytes that nothing in this class parses, so the blob is copied unchanged.
        /// </summary>
        public byte[] ZCUSTOMQUERYPARAMETERS { get; set; }           // BLOB
        public Int64? ZISPINNED { get; set; }           // INTEGER
        public Int64? ZKIND { get; set; }           // INTEGER
        public string ZIMPORTSESSIONID { get; set; }           // VARCHAR
        public Int64? ZPENDINGITEMSCOUNT { get; set; }           // INTEGER
        public Int64? ZPENDINGITEMSTYPE { get; set; }           // INTEGER
        public Int64? ZSYNCEVENTORDERKEY { get; set; }           // INTEGER
        public double? ZSTARTDATE { get; set; }           // TIMESTAMP
        public string ZTITLE { get; set; }           // VARCHAR
        public Int64? ZTRASHEDSTATE { get; set; }           // INTEGER
        public double? ZTRASHEDDATE { get; set; }           // TIMESTAMP
        /// <summary>
        /// Each key-asset column has a Z27_-prefixed partner beside it. They are separate nullable
        /// integers, and a copy that keeps one must keep the other to reproduce the row.
        /// </summary>
        public Int64? ZCUSTOMKEYASSET { get; set; }           // INTEGER
        public Int64? Z27_CUSTOMKEYASSET { get; set; }           // INTEGER
        public Int64? ZKEYASSET { get; set; }           // INTEGER
        public Int64? Z27_KEYASSET { get; set; }           // INTEGER
        /// <summary>
        /// A plain integer, not an object reference, so loading an album never loads its folder.
        /// Z_FOK_PARENTFOLDER at the end is read independently.
        /// </summary>
        public Int64? ZPARENTFOLDER { get; set; }           // INTEGER
        public Int64? ZSECONDARYKEYASSET { get; set; }           // INTEGER
        public Int64? Z27_SECONDARYKEYASSET { get; set; }           // INTEGER
        public Int64? ZTERTIARYKEYASSET { get; set; }           // INTEGER
        public Int64? Z27_TERTIARYKEYASSET { get; set; }           // INTEGER
        public double? ZCLOUDCREATIONDATE { get; set; }           // TIMESTAMP
        public string ZCLOUDGUID { get; set; }           // VARCHAR
        public double? ZCLOUDLASTCONTRIBUTIONDATE { get; set; }           // TIMESTAMP
        public double? ZCLOUDLASTINTERESTINGCHANGEDATE { get; set; }           // TIMESTAMP
        public Int64? ZCLOUDMULTIPLECONTRIBUTORSENABLED { get; set; }           // INTEGER
        public Int64? ZCLOUDMULTIPLECONTRIBUTORSENABLEDLOCAL { get; set; }           // INTEGER
        public Int64? ZCLOUDNOTIFICATIONSENABLED { get; set; }           // INTEGER
        public string ZCLOUDOWNERFIRSTNAME { get; set; }           // VARCHAR
        public string ZCLOUDOWNERFULLNAME { get; set; }           // VARCHAR
        public string ZCLOUDOWNERHASHEDPERSONID { get; set; }           // VARCHAR
        public string ZCLOUDOWNERLASTNAME { get; set; }           // VARCHAR
        public Int64? ZCLOUDOWNEREMAILKEY { get; set; }           // INTEGER
        public Int64? ZCLOUDOWNERISWHITELISTED { get; set; }           // INTEGER
        public string ZCLOUDPERSONID { get; set; }           // VARCHAR
        public Int64? ZCLOUDPUBLICURLENABLED { get; set; }           // INTEGER
        public Int64? ZCLOUDPUBLICURLENABLEDLOCAL { get; set; }           // INTEGER
        public Int64? ZCLOUDRELATIONSHIPSTATE { get; set; }           // INTEGER
        public Int64? ZCLOUDRELATIONSHIPSTATELOCAL { get; set; }           // INTEGER
        public double? ZCLOUDSUBSCRIPTIONDATE { get; set; }           // TIMESTAMP
        public Int64? ZHASUNSEENCONTENT { get; set; }           // INTEGER
        public Int64? ZISOWNED { get; set; }           // INTEGER
        public string ZPUBLICURL { get; set; }           // VARCHAR
        public Int64? ZUNSEENASSETSCOUNT { get; set; }           // INTEGER
        public string ZUUID { get; set; }           // VARCHAR
        public Int64? ZCLOUDALBUMSUBTYPE { get; set; }           // INTEGER
        /// <summary>
        /// An opaque blob like ZCUSTOMQUERYPARAMETERS, held as bytes without decoding.
        /// </summary>
        public byte[] ZCLOUDMETADATA { get; set; }           // BLOB
        public Int64? ZKEYASSETFACEIDENTIFIER { get; set; }           // INTEGER
        public Int64? ZKEYASSETFACETHUMBNAILINDEX { get; set; }           // INTEGER
        public Int64? ZWALLPAPERALBUMTYPE { get; set; }           // INTEGER
        public Int64? Z_FOK_PARENTFOLDER { get; set; }           // INTEGER
    }
}
