/*
 * Maps the photo library database's tables onto plain classes that SqlSugar fills by matching each
 * class name to a table and each property name to a column. The classes carry no behavior, share
 * no state and need no call order, so a reader queries one class per table. Every integer column
 * is a 64-bit long, flags and counters included, and every column except Z_PK is nullable, so a
 * NULL column reads back as null. Some long? properties have the same type as another class's
 * Z_PK, so the two can be compared without conversion. Floating-point columns stay raw double?
 * values, and no class here turns them into DateTime.
 */
using System;

namespace calriVio.DBv14.Entity.PhotoEntity {
    /// <summary>
    /// ZCHANGETYPE, ZENTITY, ZENTITYPK and ZTRANSACTIONID are plain long? values. ZTRANSACTIONID
    /// has the same type as ATRANSACTION.Z_PK, so rows of the two classes can be compared directly.
    /// ZCOLUMNS and the four numbered ZTOMBSTONE blobs are kept as the raw byte arrays that were
    /// read, and nothing here splits or decodes them. Any of them stored as NULL reads back as a
    /// null array, not an empty one, so a caller must test for null before reading Length.
    /// </summary>
    public class ACHANGE {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCHANGETYPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZENTITY { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZENTITYPK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZTRANSACTIONID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZCOLUMNS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZTOMBSTONE0 { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZTOMBSTONE1 { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZTOMBSTONE2 { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZTOMBSTONE3 { get; set; }
    }

    /// <summary>
    /// ZAUTHORTS, ZBUNDLEIDTS, ZCONTEXTNAMETS and ZPROCESSIDTS are long? values that sit beside the
    /// string columns ZAUTHOR, ZBUNDLEID, ZCONTEXTNAME and ZPROCESSID. The class neither links nor
    /// checks one set against the other, so either side can be null while the other is set.
    /// ZTIMESTAMP is the only floating-point column. Unlike the date columns of ZASSET, it has no
    /// SugarColumn attribute, so SqlSugar applies its default mapping for double?. ZQUERYGEN is
    /// left as raw bytes.
    /// </summary>
    public class ATRANSACTION {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZAUTHORTS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZBUNDLEIDTS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCONTEXTNAMETS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZPROCESSIDTS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZTIMESTAMP { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZAUTHOR { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZBUNDLEID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZCONTEXTNAME { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZPROCESSID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZQUERYGEN { get; set; }
    }

    /// <summary>
    /// This is the smallest transaction class: a key, the two bookkeeping columns and one ZNAME
    /// string. Its Z_PK is long like every other photo key. A long? value of 7 can therefore be
    /// compared with a row whose Z_PK is 7 without conversion, while a null value matches no row.
    /// </summary>
    public class ATRANSACTIONSTRING {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZNAME { get; set; }
    }

    /// <summary>
    /// This is the widest attribute class: more than forty long? columns, four double? columns,
    /// twenty strings and seven blobs, all nullable except Z_PK. Sizes and counts such as
    /// ZORIGINALFILESIZE are long?, so a value past int's 2,147,483,647 limit still fits, for
    /// example 3,000,000,000. ZASSET and ZASSETDESCRIPTION have the same type as the Z_PK of the
    /// classes with those names, so they can be compared with them directly. Its double? columns,
    /// ZALTERNATEIMPORTIMAGEDATE among them, carry no SugarColumn attribute, unlike ZASSET's date
    /// columns. Blobs such as ZFACEREGIONS and ZREVERSELOCATIONDATA stay raw bytes, or null for a
    /// NULL column.
    /// </summary>
    public class ZADDITIONALASSETATTRIBUTES {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZALLOWEDFORANALYSIS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCAMERACAPTUREDEVICE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDAVALANCHEPICKTYPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDKINDSUBTYPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDRECOVERYSTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDSTATERECOVERYATTEMPTSCOUNT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZDEFERREDPROCESSINGCANDIDATEOPTIONS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZDESTINATIONASSETCOPYSTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZEMBEDDEDTHUMBNAILHEIGHT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZEMBEDDEDTHUMBNAILLENGTH { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZEMBEDDEDTHUMBNAILOFFSET { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZEMBEDDEDTHUMBNAILWIDTH { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZIMPORTEDBY { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZINFERREDTIMEZONEOFFSET { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZLOCATIONHASH { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZORIGINALFILESIZE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZORIGINALHEIGHT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZORIGINALORIENTATION { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZORIGINALRESOURCECHOICE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZORIGINALWIDTH { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZPENDINGPLAYCOUNT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZPENDINGSHARECOUNT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZPENDINGVIEWCOUNT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZPLAYCOUNT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZPTPTRASHEDSTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZREVERSELOCATIONDATAISVALID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZSCENEANALYSISVERSION { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZSHARECOUNT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZSHARETYPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZSHIFTEDLOCATIONISVALID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZTIMEZONEOFFSET { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZUPLOADATTEMPTS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZVARIATIONSUGGESTIONSTATES { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZVIDEOCPDISPLAYTIMESCALE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZVIDEOCPDISPLAYVALUE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZVIDEOCPDURATIONTIMESCALE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZVIEWCOUNT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZASSET { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZASSETDESCRIPTION { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZEDITEDIPTCATTRIBUTES { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZMEDIAMETADATA { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZSCENEPRINT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZUNMANAGEDADJUSTMENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZALTERNATEIMPORTIMAGEDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZGPSHORIZONTALACCURACY { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZLASTUPLOADATTEMPTDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZSCENEANALYSISTIMESTAMP { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZACCESSIBILITYDESCRIPTION { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZADJUSTEDFINGERPRINT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZCREATORBUNDLEID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZDEFERREDPHOTOIDENTIFIER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZEDITORBUNDLEID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZEXIFTIMESTAMPSTRING { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZIMPORTSESSIONID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZMASTERFINGERPRINT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZMEDIAMETADATATYPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZMONTAGE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZORIGINALASSETSUUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZORIGINALFILENAME { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZORIGINATINGASSETIDENTIFIER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZPHOTOSTREAMTAGID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZPUBLICGLOBALUUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZSHAREORIGINATOR { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZSNOWDAYSNOWPLOWIDENTIFIER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZSPATIALOVERCAPTUREGROUPIDENTIFIER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZTIMEZONENAME { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZTITLE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZDISTANCEIDENTITY { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZFACEREGIONS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZOBJECTSALIENCYRECTSDATA { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZORIGINALHASH { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZPLACEANNOTATIONDATA { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZREVERSELOCATIONDATA { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZSHIFTEDLOCATIONDATA { get; set; }
    }

    /// <summary>
    /// ZUUID is the only text column, while ZIDENTIFIER and ZNEEDSREORDERINGNUMBER are long?
    /// integers. A NULL ZNEEDSREORDERINGNUMBER therefore reads back as null, which is not the same
    /// as 0, so HasValue must be checked before Value is read.
    /// </summary>
    public class ZALBUMLIST {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZIDENTIFIER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZNEEDSREORDERINGNUMBER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZUUID { get; set; }
    }

    /// <summary>
    /// This is the central and widest class: long? flags, states and sizes, long? properties typed
    /// like other classes' keys, doubles, strings and two blobs. Eleven double? properties carry
    /// SugarColumn(ColumnDataType = "double"): the ten date and timestamp ones plus
    /// ZFACEADJUSTMENTVERSION. That attribute declares the column's database type to SqlSugar, but
    /// the C# type stays double? either way. The other nine doubles, ZCURATIONSCORE through
    /// ZSORTTOKEN, use the default mapping. A caller reading ZDATECREATED gets the stored number
    /// as-is, or null for NULL. ZADDITIONALATTRIBUTES has the same long type as
    /// ZADDITIONALASSETATTRIBUTES.Z_PK.
    /// </summary>
    public class ZASSET {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZAVALANCHEPICKTYPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCAMERAPROCESSINGADJUSTMENTSTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDDELETESTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDDOWNLOADREQUESTS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDHASCOMMENTSBYME { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDHASCOMMENTSCONVERSATION { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDHASUNSEENCOMMENTS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDISDELETABLE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDISMYASSET { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDLOCALSTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDPLACEHOLDERKIND { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCOMPLETE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCUSTOMRENDEREDVALUE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZDEFERREDPROCESSINGNEEDED { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZDEPTHTYPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZDERIVEDCAMERACAPTUREDEVICE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZFACEAREAPOINTS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZFAVORITE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZGROUPINGSTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZHASADJUSTMENTS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZHEIGHT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZHIDDEN { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZHIGHFRAMERATESTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZKIND { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZKINDSUBTYPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZLOCALRESOURCESSTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZORIENTATION { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZPACKEDACCEPTABLECROPRECT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZPACKEDBADGEATTRIBUTES { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZPACKEDPREFERREDCROPRECT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZPLAYBACKSTYLE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZPLAYBACKVARIATION { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZSAVEDASSETTYPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZTHUMBNAILINDEX { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZTRASHEDSTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZVIDEOCPDURATIONVALUE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZVIDEOCPVISIBILITYSTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZVISIBILITYSTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZWIDTH { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZADDITIONALATTRIBUTES { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDFEEDASSETSENTRY { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCOMPUTEDATTRIBUTES { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZDAYGROUPHIGHLIGHTBEINGASSETS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZDAYGROUPHIGHLIGHTBEINGEXTENDEDASSETS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZDAYGROUPHIGHLIGHTBEINGKEYASSET { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZDAYGROUPHIGHLIGHTBEINGSUMMARYASSETS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZEXTENDEDATTRIBUTES { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZHIGHLIGHTBEINGASSETS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZHIGHLIGHTBEINGEXTENDEDASSETS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZHIGHLIGHTBEINGKEYASSET { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZHIGHLIGHTBEINGSUMMARYASSETS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZIMPORTSESSION { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZLIBRARYSCOPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZLIBRARYSCOPEORIGINATOR { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZMASTER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZMEDIAANALYSISATTRIBUTES { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZMOMENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZMOMENTSHARE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZMONTHHIGHLIGHTBEINGFIRSTASSET { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZMONTHHIGHLIGHTBEINGKEYASSET { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZSEARCHDATA { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZSOURCEASSETFORDUPLICATION { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZYEARHIGHLIGHTBEINGKEYASSET { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_FOK_CLOUDFEEDASSETSENTRY { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SqlSugar.SugarColumn(ColumnDataType = "double")]
        public double? ZADDEDDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SqlSugar.SugarColumn(ColumnDataType = "double")]
        public double? ZADJUSTMENTTIMESTAMP { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SqlSugar.SugarColumn(ColumnDataType = "double")]
        public double? ZANALYSISSTATEMODIFICATIONDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SqlSugar.SugarColumn(ColumnDataType = "double")]
        public double? ZCLOUDBATCHPUBLISHDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SqlSugar.SugarColumn(ColumnDataType = "double")]
        public double? ZCLOUDLASTVIEWEDCOMMENTDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SqlSugar.SugarColumn(ColumnDataType = "double")]
        public double? ZCLOUDSERVERPUBLISHDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZCURATIONSCORE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SqlSugar.SugarColumn(ColumnDataType = "double")]
        public double? ZDATECREATED { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZDURATION { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SqlSugar.SugarColumn(ColumnDataType = "double")]
        public double? ZFACEADJUSTMENTVERSION { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZHDRGAIN { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZHIGHLIGHTVISIBILITYSCORE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SqlSugar.SugarColumn(ColumnDataType = "double")]
        public double? ZLASTSHAREDDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZLATITUDE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZLONGITUDE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SqlSugar.SugarColumn(ColumnDataType = "double")]
        public double? ZMODIFICATIONDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZOVERALLAESTHETICSCORE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZPROMOTIONSCORE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZSORTTOKEN { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SqlSugar.SugarColumn(ColumnDataType = "double")]
        public double? ZTRASHEDDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZAVALANCHEUUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZCLOUDASSETGUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZCLOUDBATCHID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZCLOUDCOLLECTIONGUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZCLOUDOWNERHASHEDPERSONID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZDIRECTORY { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZFILENAME { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZGROUPINGUUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZMEDIAGROUPUUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZORIGINALCOLORSPACE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZUUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZIMAGEREQUESTHINTS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZLOCATIONDATA { get; set; }
    }

    /// <summary>
    /// Two properties can be matched against ZASSET rows. ZASSET is a long? of the same type as
    /// ZASSET.Z_PK, and ZASSETUUID is a string that can be compared with ZASSET.ZUUID. The class
    /// does not keep these two in step, so they may point at different rows or be null one at a
    /// time. ZIGNOREUNTILDATE and ZLASTIGNOREDDATE are bare double? values without the SugarColumn
    /// attribute used on ZASSET's dates, so any conversion to a calendar time is left to the
    /// caller. ZWORKERFLAGS is stored as long?, wide enough for any 64-bit value.
    /// </summary>
    public class ZASSETANALYSISSTATE {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZANALYSISSTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZWORKERFLAGS { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZWORKERTYPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZASSET { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZIGNOREUNTILDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZLASTIGNOREDDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZSORTTOKEN { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZASSETUUID { get; set; }
    }

    /// <summary>
    /// This class holds one text column, ZLONGDESCRIPTION, and one long? column, ZASSETATTRIBUTES,
    /// whose type matches ZADDITIONALASSETATTRIBUTES.Z_PK. That class in turn has a
    /// ZASSETDESCRIPTION long? of the same type as this Z_PK, so a pair of rows can be matched from
    /// either side. When ZASSETATTRIBUTES is NULL, only the match from the other side can still
    /// succeed.
    /// </summary>
    public class ZASSETDESCRIPTION {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZASSETATTRIBUTES { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZLONGDESCRIPTION { get; set; }
    }

    /// <summary>
    /// ZENTRYPRIORITYNUMBER and ZENTRYTYPENUMBER are long? integers, and ZENTRYDATE is a bare
    /// double? with no SugarColumn attribute. The three GUID columns are plain strings with no
    /// format check; a NULL reads back as null and an empty value as an empty string.
    /// ZASSET.ZCLOUDFEEDASSETSENTRY and the ZCLOUDFEED properties of ZCLOUDSHAREDCOMMENT are long?
    /// like this Z_PK, so they can be compared with it directly.
    /// </summary>
    public class ZCLOUDFEEDENTRY {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZENTRYPRIORITYNUMBER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZENTRYTYPENUMBER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZENTRYDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZENTRYALBUMGUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZENTRYINVITATIONRECORDGUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZENTRYCLOUDASSETGUID { get; set; }
    }

    /// <summary>
    /// Several column names here also appear in ZADDITIONALASSETATTRIBUTES with the same C# types:
    /// ZIMPORTEDBY, ZORIGINALORIENTATION, ZIMPORTSESSIONID, ZORIGINALFILENAME,
    /// ZORIGINATINGASSETIDENTIFIER and ZMEDIAMETADATATYPE. Values can therefore be copied between
    /// the two without conversion, though neither class does so itself. ZASSET.ZMASTER and
    /// ZCLOUDRESOURCE.ZCLOUDMASTER are long?, the same type as this Z_PK. ZCREATIONDATE and
    /// ZIMPORTDATE are bare double? values with no SugarColumn attribute.
    /// </summary>
    public class ZCLOUDMASTER {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDLOCALSTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZFULLSIZEJPEGSOURCE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZIMPORTEDBY { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZORIGINALORIENTATION { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZPLACEHOLDERSTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZVIDEOFRAMERATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZMEDIAMETADATA { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZMOMENTSHARE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZCREATIONDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZIMPORTDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZCLOUDMASTERGUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZCODECNAME { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZIMPORTSESSIONID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZMEDIAMETADATATYPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZORIGINALFILENAME { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZORIGINATINGASSETIDENTIFIER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    }

    /// <summary>
    /// This class holds one ZDATA blob and two long? properties, ZCLOUDMASTER and
    /// ZADDITIONALASSETATTRIBUTES, whose type matches the Z_PK of the classes with those names.
    /// Either may be null while the other is set, and the class enforces no rule between them.
    /// SqlSugar maps by name, so ZADDITIONALASSETATTRIBUTES coming after ZDATA has no effect on
    /// reads. ZDATA stays raw bytes, or null for a NULL column.
    /// </summary>
    public class ZCLOUDMASTERMEDIAMETADATA {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDMASTER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public byte[] ZDATA { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZADDITIONALASSETATTRIBUTES { get; set; }
    }

    /// <summary>
    /// ZFILESIZE, ZHEIGHT, ZWIDTH, ZISAVAILABLE and ZISLOCALLYAVAILABLE are all long?. A stored 0
    /// or 1 therefore reads as 0L or 1L rather than as a bool, and NULL reads as null. ZASSET and
    /// ZCLOUDMASTER have the same type as those classes' Z_PK, and ZASSETUUID is a string that can
    /// be compared with ZASSET.ZUUID. The four double? columns, ZDATECREATED through ZPRUNEDAT,
    /// have no SugarColumn attribute, unlike ZASSET.ZDATECREATED of the same name. ZFILEPATH is
    /// text only, and nothing here opens or checks that path.
    /// </summary>
    public class ZCLOUDRESOURCE {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDLOCALSTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZFILESIZE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZHEIGHT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZISAVAILABLE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZISLOCALLYAVAILABLE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZPREFETCHCOUNT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZSOURCETYPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZTYPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZWIDTH { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZASSET { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDMASTER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZDATECREATED { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZLASTONDEMANDDOWNLOADDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZLASTPREFETCHDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZPRUNEDAT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZASSETUUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZFILEPATH { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZFINGERPRINT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZITEMIDENTIFIER { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    }

    /// <summary>
    /// ZISMINE, ZINVITATIONSTATE and ZINVITATIONSTATELOCAL are long?, so a stored 1 arrives as 1L
    /// rather than true. ZALBUM and Z_FOK_ALBUM are separate long? columns with no rule linking
    /// them here. ZINVITEEEMAILKEY is a long?, not a string. ZINVITEEFULLNAME is read as stored,
    /// not built from ZINVITEEFIRSTNAME and ZINVITEELASTNAME, so the three can disagree or be null
    /// one at a time. ZINVITEESUBSCRIPTIONDATE is a bare double?.
    /// </summary>
    public class ZCLOUDSHAREDALBUMINVITATIONRECORD {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZINVITATIONSTATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZINVITATIONSTATELOCAL { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZINVITEEEMAILKEY { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZISMINE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZALBUM { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_FOK_ALBUM { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZINVITEESUBSCRIPTIONDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZALBUMGUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZCLOUDGUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZINVITEEFIRSTNAME { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZINVITEEFULLNAME { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZINVITEEHASHEDPERSONID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZINVITEELASTNAME { get; set; }
    }

    /// <summary>
    /// The five ZIS columns are long? integers. Testing ZISLIKE against 1 therefore compares
    /// integers, and a NULL flag fails both == 1 and == 0. ZCOMMENTEDASSET and ZLIKEDASSET are
    /// separate long? columns of the same type as ZASSET.Z_PK, and the two feed-entry columns share
    /// the type of ZCLOUDFEEDENTRY.Z_PK. ZCOMMENTCLIENTDATE and ZCOMMENTDATE are two independent
    /// double? values that nothing here orders or reconciles. ZCOMMENTTYPE is text, not a number.
    /// </summary>
    public class ZCLOUDSHAREDCOMMENT {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZISBATCHCOMMENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZISCAPTION { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZISDELETABLE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZISLIKE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZISMYCOMMENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDFEEDCOMMENTENTRY { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCLOUDFEEDLIKECOMMENTENTRY { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZCOMMENTEDASSET { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? ZLIKEDASSET { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_FOK_CLOUDFEEDCOMMENTENTRY { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_FOK_CLOUDFEEDLIKECOMMENTENTRY { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZCOMMENTCLIENTDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public double? ZCOMMENTDATE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZCLOUDGUID { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZCOMMENTTEXT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZCOMMENTTYPE { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZCOMMENTERHASHEDPERSONID { get; set; }
    }

    /// <summary>
    /// This class holds only the bookkeeping columns and one ZFOURCHARCODENAME string, kept as
    /// stored with no length or format check. ZCLOUDMASTER.ZCODECNAME is also a string, so the two
    /// can be compared directly.
    /// </summary>
    public class ZCODEC {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        public long Z_PK { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_ENT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        public string ZFOURCHARCODENAME { get; set; }
    }
}
