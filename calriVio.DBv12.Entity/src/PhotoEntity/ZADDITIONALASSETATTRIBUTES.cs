/*
 * Row type for ZADDITIONALASSETATTRIBUTES, the widest table here, mapped column for column by
 * SqlSugar through matching names. Apart from Z_PK, every member is nullable or a reference type,
 * so a row loads with null wherever the database holds no value. A new instance starts with 0 in
 * Z_PK and null everywhere else. Members are grouped by type: longs first, then doubles, strings
 * and byte arrays.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZADDITIONALASSETATTRIBUTES
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZALLOWEDFORANALYSIS { get; set; }
        public long? ZCAMERACAPTUREDEVICE { get; set; }
        public long? ZCLOUDAVALANCHEPICKTYPE { get; set; }
        public long? ZCLOUDGROUPINGSTATE { get; set; }
        public long? ZCLOUDKINDSUBTYPE { get; set; }
        public long? ZCLOUDRECOVERYSTATE { get; set; }
        public long? ZCLOUDSTATERECOVERYATTEMPTSCOUNT { get; set; }
        public long? ZDESTINATIONASSETCOPYSTATE { get; set; }
        /// <summary>
        /// The four embedded thumbnail columns are independent nullable longs; any relation between
        /// them is left to callers.
        /// </summary>
        public long? ZEMBEDDEDTHUMBNAILHEIGHT { get; set; }
        public long? ZEMBEDDEDTHUMBNAILLENGTH { get; set; }
        public long? ZEMBEDDEDTHUMBNAILOFFSET { get; set; }
        public long? ZEMBEDDEDTHUMBNAILWIDTH { get; set; }
        public long? ZEXTERNALUSAGEINTENT { get; set; }
        public long? ZIMPORTEDBY { get; set; }
        public long? ZLOCATIONHASH { get; set; }
        public long? ZORIGINALFILESIZE { get; set; }
        public long? ZORIGINALHEIGHT { get; set; }
        public long? ZORIGINALORIENTATION { get; set; }
        public long? ZORIGINALRESOURCECHOICE { get; set; }
        public long? ZORIGINALWIDTH { get; set; }
        public long? ZPENDINGPLAYCOUNT { get; set; }
        public long? ZPENDINGSHARECOUNT { get; set; }
        public long? ZPENDINGVIEWCOUNT { get; set; }
        public long? ZPLAYCOUNT { get; set; }
        public long? ZPTPTRASHEDSTATE { get; set; }
        public long? ZREVERSELOCATIONDATAISVALID { get; set; }
        public long? ZSCENEANALYSISVERSION { get; set; }
        public long? ZSHARECOUNT { get; set; }
        public long? ZSHARETYPE { get; set; }
        public long? ZSHIFTEDLOCATIONISVALID { get; set; }
        /// <summary>
        /// ZTIMEZONEOFFSET sits beside the ZTIMEZONENAME string further down. They are separate
        /// columns, and nothing here keeps them consistent.
        /// </summary>
        public long? ZTIMEZONEOFFSET { get; set; }
        public long? ZUPLOADATTEMPTS { get; set; }
        public long? ZVARIATIONSUGGESTIONSTATES { get; set; }
        public long? ZVIDEOCPDISPLAYTIMESCALE { get; set; }
        public long? ZVIDEOCPDISPLAYVALUE { get; set; }
        public long? ZVIDEOCPDURATIONTIMESCALE { get; set; }
        public long? ZVIEWCOUNT { get; set; }
        /// <summary>
        /// ZASSET and Z30_ASSET are separate nullable columns that other row types in this
        /// namespace repeat, such as ZADJUSTMENT and ZCLOUDRESOURCE; this type links nothing
        /// itself.
        /// </summary>
        public long? ZASSET { get; set; }
        public long? Z30_ASSET { get; set; }
        public long? ZASSETDESCRIPTION { get; set; }
        public long? ZSCENEPRINT { get; set; }
        public long? ZUNMANAGEDADJUSTMENT { get; set; }
        /// <summary>
        /// The three doubles are nullable, and this type applies no unit or epoch to them.
        /// </summary>
        public double? ZALTERNATEIMPORTIMAGEDATE { get; set; }
        public double? ZLASTUPLOADATTEMPTDATE { get; set; }
        public double? ZSCENEANALYSISTIMESTAMP { get; set; }
        /// <summary>
        /// The fingerprint and UUID columns are plain strings, with no format check here.
        /// </summary>
        public string ZADJUSTEDFINGERPRINT { get; set; }
        public string ZCREATORBUNDLEID { get; set; }
        public string ZCUSTOMCOLLECTIONNAME { get; set; }
        public string ZCUSTOMCOLLECTIONUUID { get; set; }
        public string ZCUSTOMMOMENTNAME { get; set; }
        public string ZCUSTOMMOMENTUUID { get; set; }
        public string ZEDITORBUNDLEID { get; set; }
        public string ZEXIFTIMESTAMPSTRING { get; set; }
        public string ZIMPORTSESSIONID { get; set; }
        public string ZMASTERFINGERPRINT { get; set; }
        public string ZMONTAGE { get; set; }
        public string ZORIGINALASSETSUUID { get; set; }
        public string ZORIGINALFILENAME { get; set; }
        public string ZORIGINATINGASSETIDENTIFIER { get; set; }
        public string ZPUBLICGLOBALUUID { get; set; }
        public string ZSHAREORIGINATOR { get; set; }
        public string ZTIMEZONENAME { get; set; }
        public string ZTITLE { get; set; }
        /// <summary>
        /// Byte-array columns such as face regions and location data are held as stored; parsing
        /// them is left to callers.
        /// </summary>
        public byte[] ZDISTANCEIDENTITY { get; set; }
        public byte[] ZFACEREGIONS { get; set; }
        public byte[] ZORIGINALHASH { get; set; }
        public byte[] ZPLACEANNOTATIONDATA { get; set; }
        public byte[] ZREVERSELOCATIONDATA { get; set; }
        public byte[] ZSHIFTEDLOCATIONDATA { get; set; }
    }
}
