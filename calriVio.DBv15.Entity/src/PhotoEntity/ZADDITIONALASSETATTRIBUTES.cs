/*
 * One row of the ZADDITIONALASSETATTRIBUTES table of the iOS 15 photo library, with the columns
 * that the v15 photo reader selects; each property is the column of the same name.
 */
using System;

namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZADDITIONALASSETATTRIBUTES
    {
        public Int64 Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZALLOWEDFORANALYSIS { get; set; }
        public Int64? ZCAMERACAPTUREDEVICE { get; set; }
        public Int64? ZCLOUDAVALANCHEPICKTYPE { get; set; }
        public Int64? ZCLOUDKINDSUBTYPE { get; set; }
        public Int64? ZCLOUDRECOVERYSTATE { get; set; }
        public Int64? ZCLOUDSTATERECOVERYATTEMPTSCOUNT { get; set; }
        public long? ZDATECREATEDSOURCE { get; set; }
        public Int64? ZDEFERREDPROCESSINGCANDIDATEOPTIONS { get; set; }
        public Int64? ZDESTINATIONASSETCOPYSTATE { get; set; }
        public Int64? ZEMBEDDEDTHUMBNAILHEIGHT { get; set; }
        public Int64? ZEMBEDDEDTHUMBNAILLENGTH { get; set; }
        public Int64? ZEMBEDDEDTHUMBNAILOFFSET { get; set; }
        public Int64? ZEMBEDDEDTHUMBNAILWIDTH { get; set; }
        public Int64? ZIMPORTEDBY { get; set; }
        public Int64? ZINFERREDTIMEZONEOFFSET { get; set; }
        public Int64? ZLOCATIONHASH { get; set; }
        public Int64? ZORIGINALFILESIZE { get; set; }
        public Int64? ZORIGINALHEIGHT { get; set; }
        public Int64? ZORIGINALORIENTATION { get; set; }
        public Int64? ZORIGINALRESOURCECHOICE { get; set; }
        public Int64? ZORIGINALWIDTH { get; set; }
        public Int64? ZPENDINGPLAYCOUNT { get; set; }
        public Int64? ZPENDINGSHARECOUNT { get; set; }
        public Int64? ZPENDINGVIEWCOUNT { get; set; }
        public Int64? ZPLAYCOUNT { get; set; }
        public Int64? ZPTPTRASHEDSTATE { get; set; }
        public Int64? ZREVERSELOCATIONDATAISVALID { get; set; }
        public long? ZSCENEANALYSISISFROMPREVIEW { get; set; }
        public Int64? ZSCENEANALYSISVERSION { get; set; }
        public Int64? ZSHARECOUNT { get; set; }
        public Int64? ZSHARETYPE { get; set; }
        public Int64? ZSHIFTEDLOCATIONISVALID { get; set; }
        public Int64? ZTIMEZONEOFFSET { get; set; }
        public Int64? ZUPLOADATTEMPTS { get; set; }
        public Int64? ZVARIATIONSUGGESTIONSTATES { get; set; }
        public Int64? ZVIDEOCPDISPLAYTIMESCALE { get; set; }
        public Int64? ZVIDEOCPDISPLAYVALUE { get; set; }
        public Int64? ZVIDEOCPDURATIONTIMESCALE { get; set; }
        public Int64? ZVIEWCOUNT { get; set; }
        public Int64? ZASSET { get; set; }
        public Int64? ZASSETDESCRIPTION { get; set; }
        public Int64? ZEDITEDIPTCATTRIBUTES { get; set; }
        public Int64? ZMEDIAMETADATA { get; set; }
        public Int64? ZSCENEPRINT { get; set; }
        public Int64? ZUNMANAGEDADJUSTMENT { get; set; }
        public Double? ZALTERNATEIMPORTIMAGEDATE { get; set; }
        public Double? ZGPSHORIZONTALACCURACY { get; set; }
        public Double? ZLASTUPLOADATTEMPTDATE { get; set; }
        public Double? ZSCENEANALYSISTIMESTAMP { get; set; }
        public string ZACCESSIBILITYDESCRIPTION { get; set; }
        public string ZADJUSTEDFINGERPRINT { get; set; }
        public string ZDEFERREDPHOTOIDENTIFIER { get; set; }
        public string ZEDITORBUNDLEID { get; set; }
        public string ZEXIFTIMESTAMPSTRING { get; set; }
        public string ZIMPORTSESSIONID { get; set; }
        public string ZIMPORTEDBYBUNDLEIDENTIFIER { get; set; }
        public string ZIMPORTEDBYDISPLAYNAME { get; set; }
        public string ZMASTERFINGERPRINT { get; set; }
        public string ZMEDIAMETADATATYPE { get; set; }
        public string ZMONTAGE { get; set; }
        public string ZORIGINALASSETSUUID { get; set; }
        public string ZORIGINALFILENAME { get; set; }
        public string ZORIGINATINGASSETIDENTIFIER { get; set; }
        public string ZPHOTOSTREAMTAGID { get; set; }
        public string ZPUBLICGLOBALUUID { get; set; }
        public string ZSHAREORIGINATOR { get; set; }
        public string ZSNOWDAYSNOWPLOWIDENTIFIER { get; set; }
        public string ZSOURCEASSETFORDUPLICATIONIDENTIFIER { get; set; }
        public string ZSOURCEASSETFORDUPLICATIONSCOPEIDENTIFIER { get; set; }
        public string ZSPATIALOVERCAPTUREGROUPIDENTIFIER { get; set; }
        public string ZSYNDICATIONIDENTIFIER { get; set; }
        public string ZTIMEZONENAME { get; set; }
        public string ZTITLE { get; set; }
        public byte[] ZDISTANCEIDENTITY { get; set; }
        public byte[] ZFACEREGIONS { get; set; }
        public byte[] ZOBJECTSALIENCYRECTSDATA { get; set; }
        public byte[] ZORIGINALHASH { get; set; }
        public byte[] ZPLACEANNOTATIONDATA { get; set; }
        public byte[] ZREVERSELOCATIONDATA { get; set; }
        public byte[] ZSHIFTEDLOCATIONDATA { get; set; }
    }
}
