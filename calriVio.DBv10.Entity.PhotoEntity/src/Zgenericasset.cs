/*
 * Maps one row of the ZGENERICASSET table for SqlSugar by name: the class name gives the table and
 * each property name gives a column, so any rename breaks the match. Only Z_PK is a non-nullable
 * value. All other numbers are nullable, and strings and byte arrays may be null, so a partly
 * filled row still loads. Every other row an asset points to, such as its moment, appears here
 * only as an integer column, and nothing else is loaded with it.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class ZGENERICASSET
    {
        /// <summary>
        /// Non-nullable, so every asset row is expected to carry its key.
        /// </summary>
        public Int64 Z_PK { get; set; }           // INTEGER PRIMARY KEY
        public Int64? Z_ENT { get; set; }           // INTEGER
        public Int64? Z_OPT { get; set; }           // INTEGER
        /// <summary>
        /// Dates are the stored floating-point numbers with no DateTime conversion, so a value
        /// written back is the same number that was read.
        /// </summary>
        public double? ZADDEDDATE { get; set; }           // TIMESTAMP
        public double? ZADJUSTMENTTIMESTAMP { get; set; }           // TIMESTAMP
        public Int64? ZAVALANCHEPICKTYPE { get; set; }           // INTEGER
        public double? ZCLOUDBATCHPUBLISHDATE { get; set; }           // TIMESTAMP
        public string ZCLOUDBATCHID { get; set; }           // VARCHAR
        public Int64? ZCLOUDDOWNLOADREQUESTS { get; set; }           // INTEGER
        public Int64? ZCLOUDHASCOMMENTSBYME { get; set; }           // INTEGER
        public Int64? ZCLOUDHASCOMMENTSCONVERSATION { get; set; }           // INTEGER
        public Int64? ZCLOUDHASUNSEENCOMMENTS { get; set; }           // INTEGER
        public Int64? ZCLOUDISDELETABLE { get; set; }           // INTEGER
        public Int64? ZCLOUDISMYASSET { get; set; }           // INTEGER
        public double? ZCLOUDLASTVIEWEDCOMMENTDATE { get; set; }           // TIMESTAMP
        public Int64? ZCLOUDLOCALSTATE { get; set; }           // INTEGER
        public Int64? ZCLOUDPLACEHOLDERKIND { get; set; }           // INTEGER
        public double? ZCLOUDSERVERPUBLISHDATE { get; set; }           // TIMESTAMP
        public Int64? ZCOMPLETE { get; set; }           // INTEGER
        /// <summary>
        /// REAL columns such as this one, ZDURATION, ZLATITUDE and ZLONGITUDE are read as double?,
        /// so they stay null when absent instead of becoming 0.
        /// </summary>
        public double? ZCURATIONSCORE { get; set; }           // REAL
        public Int64? ZCUSTOMRENDEREDVALUE { get; set; }           // INTEGER
        public double? ZDATECREATED { get; set; }           // TIMESTAMP
        public double? ZDURATION { get; set; }           // REAL
        /// <summary>
        /// Labelled TIMESTAMP but read the same way as the other doubles, because the type comes
        /// only from the C# declaration.
        /// </summary>
        public double? ZFACEADJUSTMENTVERSION { get; set; }           // TIMESTAMP
        public Int64? ZFACEAREAPOINTS { get; set; }           // INTEGER
        public Int64? ZFAVORITE { get; set; }           // INTEGER
        public Int64? ZHASADJUSTMENTS { get; set; }           // INTEGER
        /// <summary>
        /// ZHEIGHT and ZWIDTH are independent nullable integers, so either one may be null or 0
        /// while the other is set.
        /// </summary>
        public Int64? ZHEIGHT { get; set; }           // INTEGER
        public Int64? ZHIDDEN { get; set; }           // INTEGER
        /// <summary>
        /// URL data is held as raw bytes, not as a string, and nothing here decodes it.
        /// </summary>
        public byte[] ZIMAGEURLDATA { get; set; }           // BLOB
        public double? ZLASTSHAREDDATE { get; set; }           // TIMESTAMP
        public double? ZLATITUDE { get; set; }           // REAL
        public double? ZLONGITUDE { get; set; }           // REAL
        public double? ZMODIFICATIONDATE { get; set; }           // TIMESTAMP
        public Int64? ZORIENTATION { get; set; }           // INTEGER
        public Int64? ZSAVEDASSETTYPE { get; set; }           // INTEGER
        public Int64? ZTRASHEDSTATE { get; set; }           // INTEGER
        public Int64? ZVIDEOCPDURATIONVALUE { get; set; }           // INTEGER
        public Int64? ZVIDEOCPVISIBILITYSTATE { get; set; }           // INTEGER
        public Int64? ZVISIBILITYSTATE { get; set; }           // INTEGER
        public Int64? ZWIDTH { get; set; }           // INTEGER
        public double? ZSORTTOKEN { get; set; }           // TIMESTAMP
        public string ZDIRECTORY { get; set; }           // VARCHAR
        public string ZUUID { get; set; }           // VARCHAR
        public string ZORIGINALCOLORSPACE { get; set; }           // VARCHAR
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }           // VARCHAR
        public double? ZTRASHEDDATE { get; set; }           // TIMESTAMP
        public string ZCLOUDASSETGUID { get; set; }           // VARCHAR
        public string ZCLOUDCOLLECTIONGUID { get; set; }           // VARCHAR
        public string ZCLOUDOWNERHASHEDPERSONID { get; set; }           // VARCHAR
        public string ZMEDIAGROUPUUID { get; set; }           // VARCHAR
        public string ZAVALANCHEUUID { get; set; }           // VARCHAR
        public string ZGROUPINGUUID { get; set; }           // VARCHAR
        public string ZFILENAME { get; set; }           // VARCHAR
        public Int64? ZKIND { get; set; }           // INTEGER
        public Int64? ZKINDSUBTYPE { get; set; }           // INTEGER
        public byte[] ZLOCATIONDATA { get; set; }           // BLOB
        /// <summary>
        /// ZMOMENT and Z_FOK_MOMENT are two separate integer columns. Loading an asset gives these
        /// numbers, not the moment row itself.
        /// </summary>
        public Int64? ZMOMENT { get; set; }           // INTEGER
        public Int64? Z_FOK_MOMENT { get; set; }           // INTEGER
        public Int64? ZSEARCHDATA { get; set; }           // INTEGER
        public byte[] ZTHUMBNAILURLDATA { get; set; }           // BLOB
        public Int64? ZTHUMBNAILINDEX { get; set; }           // INTEGER
        /// <summary>
        /// ZMASTER and ZADDITIONALATTRIBUTES are plain integers like ZMOMENT, and no other table is
        /// read through them.
        /// </summary>
        public Int64? ZMASTER { get; set; }           // INTEGER
        public Int64? ZADDITIONALATTRIBUTES { get; set; }           // INTEGER
        public byte[] ZWALLPAPEROPTIONSDATA { get; set; }           // BLOB
        /// <summary>
        /// Paired with Z_FOK_CLOUDFEEDASSETSENTRY on the next line. Both are copied as they are
        /// stored.
        /// </summary>
        public Int64? ZCLOUDFEEDASSETSENTRY { get; set; }           // INTEGER
        public Int64? Z_FOK_CLOUDFEEDASSETSENTRY { get; set; }           // INTEGER
        public Int64? ZLOCALRESOURCESSTATE { get; set; }           // INTEGER
    }
}
