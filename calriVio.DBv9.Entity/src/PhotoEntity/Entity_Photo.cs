/*
 * Holds one class per table of the photo library database, which SqlSugar maps by matching class
 * and property names to table and column names. Every class opens with the same three numbers,
 * Z_PK, Z_ENT and Z_OPT, then groups integers, floating-point dates, text and byte arrays in that
 * order. Columns named after other classes, such as ZGENERICASSET.ZMOMENT, hold plain numbers or
 * strings with no navigation properties, so combining tables is left to the caller's query. No
 * class holds logic or state beyond its row values.
 */
using SqlSugar;
using System;

namespace calriVio.DBv9.Entity.PhotoEntity
{
    public partial class ZADDITIONALASSETATTRIBUTES
    {
           /// <summary>
           /// Z_PK is a plain long, the only non-nullable integer in this and every other class of
           /// this file; every other numeric column is Nullable so that an empty cell stays
           /// distinct from zero.
           /// </summary>
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
           public Nullable<long> ZCAMERACAPTUREDEVICE { get; set; }
           public Nullable<long> ZCLOUDAVALANCHEPICKTYPE { get; set; }
           public Nullable<long> ZCLOUDKINDSUBTYPE { get; set; }
           /// <summary>
           /// The four ZEMBEDDEDTHUMBNAIL columns are separate nullable numbers that the class
           /// never combines, so a caller needing all four must check each one for null.
           /// </summary>
           public Nullable<long> ZEMBEDDEDTHUMBNAILHEIGHT { get; set; }
           public Nullable<long> ZEMBEDDEDTHUMBNAILLENGTH { get; set; }
           public Nullable<long> ZEMBEDDEDTHUMBNAILOFFSET { get; set; }
           public Nullable<long> ZEMBEDDEDTHUMBNAILWIDTH { get; set; }
           public Nullable<long> ZEXTERNALUSAGEINTENT { get; set; }
           public Nullable<long> ZLOCATIONHASH { get; set; }
           /// <summary>
           /// A long holds sizes beyond Int32 range; for example 3,000,000,000 fits in a long but
           /// would overflow an int.
           /// </summary>
           public Nullable<long> ZORIGINALFILESIZE { get; set; }
           public Nullable<long> ZORIGINALHEIGHT { get; set; }
           public Nullable<long> ZORIGINALORIENTATION { get; set; }
           public Nullable<long> ZORIGINALRESOURCECHOICE { get; set; }
           public Nullable<long> ZORIGINALWIDTH { get; set; }
           /// <summary>
           /// Columns whose names read like yes-or-no flags are still Nullable&lt;long&gt;, not
           /// bool, so tests on them compare numbers and must also handle null.
           /// </summary>
           public Nullable<long> ZREVERSELOCATIONDATAISVALID { get; set; }
           public Nullable<long> ZSHIFTEDLOCATIONISVALID { get; set; }
           public Nullable<long> ZTIMEZONEOFFSET { get; set; }
           public Nullable<long> ZUPLOADATTEMPTS { get; set; }
           public Nullable<long> ZVIDEOCPDISPLAYTIMESCALE { get; set; }
           public Nullable<long> ZVIDEOCPDISPLAYVALUE { get; set; }
           public Nullable<long> ZVIDEOCPDURATIONTIMESCALE { get; set; }
           /// <summary>
           /// ZASSET and Z22_ASSET are independent nullable columns, a pair that recurs in
           /// ZADJUSTMENT, ZCLOUDRESOURCE and ZFACE; neither is derived from the other, so code
           /// reading them decides which to use.
           /// </summary>
           public Nullable<long> ZASSET { get; set; }
           public Nullable<long> Z22_ASSET { get; set; }
           /// <summary>
           /// Shares its name with the ZASSETDESCRIPTION class, whose ZASSETATTRIBUTES column is
           /// named after this class; both are plain numbers, so linking the two rows takes an
           /// explicit join.
           /// </summary>
           public Nullable<long> ZASSETDESCRIPTION { get; set; }
           public Nullable<long> ZUNMANAGEDADJUSTMENT { get; set; }
           /// <summary>
           /// Dates in this file are Nullable&lt;double&gt;, unlike the long dates of the voicemail
           /// entity, so fractional values survive the read; converting them to DateTime is left to
           /// the caller.
           /// </summary>
           public Nullable<double> ZLASTUPLOADATTEMPTDATE { get; set; }
           /// <summary>
           /// Text columns are reference types, so a NULL cell reads as null without needing
           /// Nullable.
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
           public string ZORIGINALASSETSUUID { get; set; }
           public string ZORIGINALCOLORSPACE { get; set; }
           public string ZORIGINALFILENAME { get; set; }
           public string ZORIGINALPATH { get; set; }
           public string ZPUBLICGLOBALUUID { get; set; }
           public string ZTIMEZONENAME { get; set; }
           public string ZTITLE { get; set; }
           /// <summary>
           /// The byte array columns are loaded as raw bytes; no property here interprets
           /// ZFACEREGIONS or the location data.
           /// </summary>
           public byte[] ZFACEREGIONS { get; set; }
           public byte[] ZORIGINALHASH { get; set; }
           public byte[] ZPLACEANNOTATIONDATA { get; set; }
           public byte[] ZREVERSELOCATIONDATA { get; set; }
           public byte[] ZSHIFTEDLOCATIONDATA { get; set; }
    }

    public partial class ZADJUSTMENT
    {
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
           public Nullable<long> ZIDENTIFIER { get; set; }
           public Nullable<long> ZASSET { get; set; }
           public Nullable<long> Z22_ASSET { get; set; }
           /// <summary>
           /// Z_FOK_ASSET sits beside the ZASSET pair as a third independent nullable number.
           /// </summary>
           public Nullable<long> Z_FOK_ASSET { get; set; }
           public string ZFILTERNAME { get; set; }
           /// <summary>
           /// The filter settings stay raw bytes next to the ZFILTERNAME text; the class neither
           /// parses nor checks them against the name.
           /// </summary>
           public byte[] ZFILTERSETTINGS { get; set; }
    }

    public partial class ZALBUMLIST
    {
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
           /// <summary>
           /// Two identifier columns come in different forms, ZIDENTIFIER as a number and ZUUID as
           /// text, and the class does not tie one to the other.
           /// </summary>
           public Nullable<long> ZIDENTIFIER { get; set; }
           public Nullable<long> ZNEEDSREORDERINGNUMBER { get; set; }
           public string ZUUID { get; set; }
    }

    public partial class ZASSETDESCRIPTION
    {
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
           public Nullable<long> ZASSETATTRIBUTES { get; set; }
           /// <summary>
           /// The only text column; a row with no description text reads as null.
           /// </summary>
           public string ZLONGDESCRIPTION { get; set; }
    }

    public partial class ZCLOUDFEEDENTRY
    {
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
           public Nullable<long> ZENTRYPRIORITYNUMBER { get; set; }
           public Nullable<long> ZENTRYTYPENUMBER { get; set; }
           public Nullable<double> ZENTRYDATE { get; set; }
           /// <summary>
           /// Entries name their targets through string columns rather than numeric ones, so
           /// matching them against another class compares text.
           /// </summary>
           public string ZENTRYALBUMGUID { get; set; }
           public string ZENTRYINVITATIONRECORDGUID { get; set; }
           public string ZENTRYCLOUDASSETGUID { get; set; }
    }

    public partial class ZCLOUDMASTER
    {
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
           public Nullable<long> ZCLOUDLOCALSTATE { get; set; }
           public Nullable<long> ZCLOUDSERVERSTATE { get; set; }
           public Nullable<long> ZFULLSIZEJPEGSOURCE { get; set; }
           public Nullable<long> ZORIGINALORIENTATION { get; set; }
           /// <summary>
           /// ZMEDIAMETADATA is a nullable number, while ZCLOUDMASTERMEDIAMETADATA has a
           /// ZCLOUDMASTER column named the other way; nothing here keeps the two consistent.
           /// </summary>
           public Nullable<long> ZMEDIAMETADATA { get; set; }
           public Nullable<double> ZCREATIONDATE { get; set; }
           public Nullable<double> ZIMPORTDATE { get; set; }
           public string ZASSETUUID { get; set; }
           public string ZCLOUDMASTERGUID { get; set; }
           public string ZIMPORTSESSIONID { get; set; }
           public string ZMEDIAMETADATATYPE { get; set; }
           public string ZORIGINALFILENAME { get; set; }
           public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    }

    public partial class ZCLOUDMASTERMEDIAMETADATA
    {
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
           public Nullable<long> ZCLOUDMASTER { get; set; }
           /// <summary>
           /// Each row's ZDATA is loaded whole as one byte array, so selecting many rows of this
           /// class reads every blob into memory.
           /// </summary>
           public byte[] ZDATA { get; set; }
    }

    public partial class ZCLOUDRESOURCE
    {
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
           public Nullable<long> ZFILESIZE { get; set; }
           public Nullable<long> ZHEIGHT { get; set; }
           /// <summary>
           /// ZISAVAILABLE and ZISLOCALLYAVAILABLE are distinct numeric columns; a value in one
           /// implies nothing here about the other.
           /// </summary>
           public Nullable<long> ZISAVAILABLE { get; set; }
           public Nullable<long> ZISLOCALLYAVAILABLE { get; set; }
           public Nullable<long> ZPREFETCHCOUNT { get; set; }
           public Nullable<long> ZTYPE { get; set; }
           public Nullable<long> ZWIDTH { get; set; }
           public Nullable<long> ZASSET { get; set; }
           public Nullable<long> Z22_ASSET { get; set; }
           public Nullable<long> ZCLOUDMASTER { get; set; }
           public Nullable<double> ZDATECREATED { get; set; }
           public Nullable<double> ZLASTONDEMANDDOWNLOADDATE { get; set; }
           public Nullable<double> ZLASTPREFETCHDATE { get; set; }
           public Nullable<double> ZPRUNEDAT { get; set; }
           /// <summary>
           /// The resource carries ZASSET and Z22_ASSET numbers and also a ZASSETUUID string; a
           /// column of the same name exists in ZCLOUDMASTER, and no property relates them.
           /// </summary>
           public string ZASSETUUID { get; set; }
           public string ZFILEPATH { get; set; }
           public string ZFINGERPRINT { get; set; }
           public string ZITEMIDENTIFIER { get; set; }
           public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    }

    public partial class ZCLOUDSHAREDALBUMINVITATIONRECORD
    {
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
           public Nullable<long> ZINVITATIONSTATE { get; set; }
           public Nullable<long> ZINVITATIONSTATELOCAL { get; set; }
           public Nullable<long> ZINVITEEEMAILKEY { get; set; }
           public Nullable<long> ZISMINE { get; set; }
           public Nullable<long> ZALBUM { get; set; }
           /// <summary>
           /// ZALBUM and Z_FOK_ALBUM are separate nullable numbers, read independently.
           /// </summary>
           public Nullable<long> Z_FOK_ALBUM { get; set; }
           public Nullable<double> ZINVITEESUBSCRIPTIONDATE { get; set; }
           public string ZALBUMGUID { get; set; }
           public string ZCLOUDGUID { get; set; }
           /// <summary>
           /// The invitee name columns are independent strings; ZINVITEEFULLNAME is not built from
           /// the first and last names here, so any of them may be null while others are set.
           /// </summary>
           public string ZINVITEEFIRSTNAME { get; set; }
           public string ZINVITEEFULLNAME { get; set; }
           public string ZINVITEEHASHEDPERSONID { get; set; }
           public string ZINVITEELASTNAME { get; set; }
    }

    public partial class ZCLOUDSHAREDCOMMENT
    {
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
           public Nullable<long> ZISBATCHCOMMENT { get; set; }
           /// <summary>
           /// The five ZIS columns are one nullable number per flag, so as far as this class is
           /// concerned a row can have several set at once.
           /// </summary>
           public Nullable<long> ZISCAPTION { get; set; }
           public Nullable<long> ZISDELETABLE { get; set; }
           public Nullable<long> ZISLIKE { get; set; }
           public Nullable<long> ZISMYCOMMENT { get; set; }
           public Nullable<long> ZCLOUDFEEDCOMMENTENTRY { get; set; }
           public Nullable<long> ZCLOUDFEEDLIKECOMMENTENTRY { get; set; }
           /// <summary>
           /// References come with companions: ZCOMMENTEDASSET and ZLIKEDASSET each have both a
           /// Z22_ and a Z_FOK_ column, while the two feed entry columns have only a Z_FOK_ one.
           /// </summary>
           public Nullable<long> ZCOMMENTEDASSET { get; set; }
           public Nullable<long> Z22_COMMENTEDASSET { get; set; }
           public Nullable<long> ZLIKEDASSET { get; set; }
           public Nullable<long> Z22_LIKEDASSET { get; set; }
           public Nullable<long> Z_FOK_LIKEDASSET { get; set; }
           public Nullable<long> Z_FOK_CLOUDFEEDCOMMENTENTRY { get; set; }
           public Nullable<long> Z_FOK_COMMENTEDASSET { get; set; }
           public Nullable<long> Z_FOK_CLOUDFEEDLIKECOMMENTENTRY { get; set; }
           /// <summary>
           /// ZCOMMENTCLIENTDATE and ZCOMMENTDATE are read separately; neither falls back to the
           /// other when null.
           /// </summary>
           public Nullable<double> ZCOMMENTCLIENTDATE { get; set; }
           public Nullable<double> ZCOMMENTDATE { get; set; }
           public string ZCLOUDGUID { get; set; }
           public string ZCOMMENTTEXT { get; set; }
           public string ZCOMMENTTYPE { get; set; }
           public string ZCOMMENTERHASHEDPERSONID { get; set; }
    }

    public partial class ZFACE
    {
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
           public Nullable<long> ZIDENTIFIER { get; set; }
           public Nullable<long> ZASSET { get; set; }
           public Nullable<long> Z22_ASSET { get; set; }
           public string ZALBUMUUID { get; set; }
           /// <summary>
           /// Kept as raw bytes, not numbers; no rectangle is decoded here.
           /// </summary>
           public byte[] ZRELATIVERECTVALUE { get; set; }
    }

    public partial class ZGENERICALBUM
    {
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
           /// <summary>
           /// The cached counts are read as stored and never cross-checked, so a total of 10 with 6
           /// photos and 3 videos loads unchanged.
           /// </summary>
           public Nullable<long> ZCACHEDCOUNT { get; set; }
           public Nullable<long> ZCACHEDPHOTOSCOUNT { get; set; }
           public Nullable<long> ZCACHEDVIDEOSCOUNT { get; set; }
           public Nullable<long> ZCLOUDLOCALSTATE { get; set; }
           public Nullable<long> ZCLOUDSERVERSTATE { get; set; }
           public Nullable<long> ZCUSTOMSORTASCENDING { get; set; }
           public Nullable<long> ZCUSTOMSORTKEY { get; set; }
           public Nullable<long> ZISPINNED { get; set; }
           public Nullable<long> ZKIND { get; set; }
           public Nullable<long> ZPENDINGITEMSCOUNT { get; set; }
           public Nullable<long> ZPENDINGITEMSTYPE { get; set; }
           public Nullable<long> ZSYNCEVENTORDERKEY { get; set; }
           public Nullable<long> ZTRASHEDSTATE { get; set; }
           /// <summary>
           /// Four key-asset columns each pair with a Z22_ column: ZCUSTOMKEYASSET, ZKEYASSET,
           /// ZSECONDARYKEYASSET and ZTERTIARYKEYASSET.
           /// </summary>
           public Nullable<long> ZCUSTOMKEYASSET { get; set; }
           public Nullable<long> Z22_CUSTOMKEYASSET { get; set; }
           public Nullable<long> ZKEYASSET { get; set; }
           public Nullable<long> Z22_KEYASSET { get; set; }
           /// <summary>
           /// ZPARENTFOLDER and its Z_FOK_PARENTFOLDER companion at the end of the number block are
           /// plain nullable numbers with no navigation property.
           /// </summary>
           public Nullable<long> ZPARENTFOLDER { get; set; }
           public Nullable<long> ZSECONDARYKEYASSET { get; set; }
           public Nullable<long> Z22_SECONDARYKEYASSET { get; set; }
           public Nullable<long> ZTERTIARYKEYASSET { get; set; }
           public Nullable<long> Z22_TERTIARYKEYASSET { get; set; }
           public Nullable<long> ZCLOUDALBUMSUBTYPE { get; set; }
           public Nullable<long> ZCLOUDMULTIPLECONTRIBUTORSENABLED { get; set; }
           public Nullable<long> ZCLOUDMULTIPLECONTRIBUTORSENABLEDLOCAL { get; set; }
           public Nullable<long> ZCLOUDNOTIFICATIONSENABLED { get; set; }
           public Nullable<long> ZCLOUDOWNEREMAILKEY { get; set; }
           public Nullable<long> ZCLOUDPUBLICURLENABLED { get; set; }
           public Nullable<long> ZCLOUDPUBLICURLENABLEDLOCAL { get; set; }
           public Nullable<long> ZCLOUDRELATIONSHIPSTATE { get; set; }
           public Nullable<long> ZCLOUDRELATIONSHIPSTATELOCAL { get; set; }
           public Nullable<long> ZHASUNSEENCONTENT { get; set; }
           public Nullable<long> ZISOWNED { get; set; }
           public Nullable<long> ZUNSEENASSETSCOUNT { get; set; }
           public Nullable<long> ZKEYASSETFACEIDENTIFIER { get; set; }
           public Nullable<long> ZKEYASSETFACETHUMBNAILINDEX { get; set; }
           public Nullable<long> ZWALLPAPERALBUMTYPE { get; set; }
           public Nullable<long> Z_FOK_PARENTFOLDER { get; set; }
           /// <summary>
           /// ZSTARTDATE and ZENDDATE are independent doubles; nothing here checks that the start
           /// comes before the end, or that both are set.
           /// </summary>
           public Nullable<double> ZENDDATE { get; set; }
           public Nullable<double> ZSTARTDATE { get; set; }
           public Nullable<double> ZTRASHEDDATE { get; set; }
           public Nullable<double> ZCLOUDCREATIONDATE { get; set; }
           public Nullable<double> ZCLOUDLASTCONTRIBUTIONDATE { get; set; }
           public Nullable<double> ZCLOUDLASTINTERESTINGCHANGEDATE { get; set; }
           public Nullable<double> ZCLOUDSUBSCRIPTIONDATE { get; set; }
           public string ZCLOUDGUID { get; set; }
           public string ZIMPORTSESSIONID { get; set; }
           public string ZTITLE { get; set; }
           public string ZUUID { get; set; }
           /// <summary>
           /// The owner name columns are separate strings, each possibly null.
           /// </summary>
           public string ZCLOUDOWNERFIRSTNAME { get; set; }
           public string ZCLOUDOWNERFULLNAME { get; set; }
           public string ZCLOUDOWNERHASHEDPERSONID { get; set; }
           public string ZCLOUDOWNERLASTNAME { get; set; }
           public string ZCLOUDPERSONID { get; set; }
           public string ZPUBLICURL { get; set; }
           /// <summary>
           /// The query type is text and its parameters at the end of the class are raw bytes; the
           /// class neither parses nor validates them.
           /// </summary>
           public string ZCUSTOMQUERYTYPE { get; set; }
           public byte[] ZCLOUDMETADATA { get; set; }
           public byte[] ZCUSTOMQUERYPARAMETERS { get; set; }
    }

    public partial class ZGENERICASSET
    {
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
           public Nullable<long> ZAVALANCHEPICKTYPE { get; set; }
           public Nullable<long> ZCLOUDDOWNLOADREQUESTS { get; set; }
           public Nullable<long> ZCLOUDHASCOMMENTSBYME { get; set; }
           public Nullable<long> ZCLOUDHASCOMMENTSCONVERSATION { get; set; }
           public Nullable<long> ZCLOUDHASUNSEENCOMMENTS { get; set; }
           public Nullable<long> ZCLOUDISDELETABLE { get; set; }
           public Nullable<long> ZCLOUDISMYASSET { get; set; }
           public Nullable<long> ZCLOUDLOCALSTATE { get; set; }
           public Nullable<long> ZCLOUDPLACEHOLDERKIND { get; set; }
           public Nullable<long> ZCOMPLETE { get; set; }
           public Nullable<long> ZFAVORITE { get; set; }
           public Nullable<long> ZHASADJUSTMENTS { get; set; }
           public Nullable<long> ZHEIGHT { get; set; }
           public Nullable<long> ZHIDDEN { get; set; }
           public Nullable<long> ZHIGHDYNAMICRANGETYPE { get; set; }
           public Nullable<long> ZKIND { get; set; }
           public Nullable<long> ZKINDSUBTYPE { get; set; }
           public Nullable<long> ZORIENTATION { get; set; }
           public Nullable<long> ZSAVEDASSETTYPE { get; set; }
           public Nullable<long> ZTHUMBNAILINDEX { get; set; }
           public Nullable<long> ZTRASHEDSTATE { get; set; }
           /// <summary>
           /// Duration appears twice, as the whole number ZVIDEOCPDURATIONVALUE and the double
           /// ZDURATION; they are independent columns.
           /// </summary>
           public Nullable<long> ZVIDEOCPDURATIONVALUE { get; set; }
           public Nullable<long> ZVIDEOCPVISIBILITYSTATE { get; set; }
           public Nullable<long> ZVISIBILITYSTATE { get; set; }
           public Nullable<long> ZWIDTH { get; set; }
           /// <summary>
           /// Named after ZADDITIONALASSETATTRIBUTES, whose ZASSET column is named after an asset;
           /// both are plain numbers, so either direction of lookup is up to the query.
           /// </summary>
           public Nullable<long> ZADDITIONALATTRIBUTES { get; set; }
           public Nullable<long> ZCLOUDFEEDASSETSENTRY { get; set; }
           public Nullable<long> ZMASTER { get; set; }
           public Nullable<long> ZMOMENT { get; set; }
           public Nullable<long> ZSEARCHDATA { get; set; }
           /// <summary>
           /// Z_FOK_MOMENT and Z_FOK_CLOUDFEEDASSETSENTRY are companions of ZMOMENT and
           /// ZCLOUDFEEDASSETSENTRY, read as separate values.
           /// </summary>
           public Nullable<long> Z_FOK_MOMENT { get; set; }
           public Nullable<long> Z_FOK_CLOUDFEEDASSETSENTRY { get; set; }
           public Nullable<double> ZADDEDDATE { get; set; }
           public Nullable<double> ZADJUSTMENTTIMESTAMP { get; set; }
           public Nullable<double> ZCLOUDBATCHPUBLISHDATE { get; set; }
           public Nullable<double> ZCLOUDLASTVIEWEDCOMMENTDATE { get; set; }
           public Nullable<double> ZCLOUDSERVERPUBLISHDATE { get; set; }
           public Nullable<double> ZDATECREATED { get; set; }
           public Nullable<double> ZDURATION { get; set; }
           public Nullable<double> ZLASTSHAREDDATE { get; set; }
           public Nullable<double> ZMODIFICATIONDATE { get; set; }
           /// <summary>
           /// ZSORTTOKEN is a double, so ordering by it keeps fractional differences; for example
           /// 1.25 sorts before 1.5.
           /// </summary>
           public Nullable<double> ZSORTTOKEN { get; set; }
           public Nullable<double> ZTRASHEDDATE { get; set; }
           public string ZAVALANCHEUUID { get; set; }
           public string ZCLOUDASSETGUID { get; set; }
           public string ZCLOUDBATCHID { get; set; }
           public string ZCLOUDCOLLECTIONGUID { get; set; }
           public string ZCLOUDOWNERHASHEDPERSONID { get; set; }
           /// <summary>
           /// ZDIRECTORY and ZFILENAME are separate strings; no full path is built here, and either
           /// may be null.
           /// </summary>
           public string ZDIRECTORY { get; set; }
           public string ZFILENAME { get; set; }
           public string ZMEDIAGROUPUUID { get; set; }
           public string ZUNIFORMTYPEIDENTIFIER { get; set; }
           public string ZUUID { get; set; }
           /// <summary>
           /// The four data columns are raw bytes, each loaded whole per row and never interpreted
           /// here.
           /// </summary>
           public byte[] ZLOCATIONDATA { get; set; }
           public byte[] ZIMAGEURLDATA { get; set; }
           public byte[] ZTHUMBNAILURLDATA { get; set; }
           public byte[] ZWALLPAPEROPTIONSDATA { get; set; }
    }

    public partial class ZKEYWORD
    {
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
           /// <summary>
           /// Besides the shared leading numbers, a keyword row carries only title and UUID text.
           /// </summary>
           public string ZTITLE { get; set; }
           public string ZUUID { get; set; }
    }

    public partial class ZMOMENT
    {
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
           /// <summary>
           /// These cached counts mirror those in ZGENERICALBUM and are likewise read as stored,
           /// without cross-checking.
           /// </summary>
           public Nullable<long> ZCACHEDCOUNT { get; set; }
           public Nullable<long> ZCACHEDPHOTOSCOUNT { get; set; }
           public Nullable<long> ZCACHEDVIDEOSCOUNT { get; set; }
           public Nullable<long> ZGENERATIONTYPE { get; set; }
           public Nullable<long> ZREVERSELOCATIONDATAISVALID { get; set; }
           public Nullable<long> ZTRASHEDSTATE { get; set; }
           /// <summary>
           /// Three list references, ZMEGAMOMENTLIST, ZMOMENTLIBRARY and ZYEARMOMENTLIST, each have
           /// a Z_FOK_ companion below them.
           /// </summary>
           public Nullable<long> ZMEGAMOMENTLIST { get; set; }
           public Nullable<long> ZMOMENTLIBRARY { get; set; }
           public Nullable<long> ZYEARMOMENTLIST { get; set; }
           public Nullable<long> Z_FOK_MOMENTLIBRARY { get; set; }
           public Nullable<long> Z_FOK_MEGAMOMENTLIST { get; set; }
           public Nullable<long> Z_FOK_YEARMOMENTLIST { get; set; }
           public Nullable<double> ZENDDATE { get; set; }
           public Nullable<double> ZREPRESENTATIVEDATE { get; set; }
           public Nullable<double> ZSTARTDATE { get; set; }
           /// <summary>
           /// ZTITLE, ZTITLE2 and ZTITLE3 are independent strings; none is filled from another when
           /// null.
           /// </summary>
           public string ZTITLE { get; set; }
           public string ZTITLE2 { get; set; }
           public string ZTITLE3 { get; set; }
           public string ZUUID { get; set; }
           /// <summary>
           /// Both location columns stay raw bytes, like the location data of
           /// ZADDITIONALASSETATTRIBUTES.
           /// </summary>
           public byte[] ZAPPROXIMATELOCATIONDATA { get; set; }
           public byte[] ZREVERSELOCATIONDATA { get; set; }
    }

    public partial class ZMOMENTLIBRARY
    {
           /// <summary>
           /// Only the three leading columns every class shares are mapped, so selecting through
           /// this class fetches just Z_PK, Z_ENT and Z_OPT for each row.
           /// </summary>
           public long Z_PK { get; set; }
           public Nullable<long> Z_ENT { get; set; }
           public Nullable<long> Z_OPT { get; set; }
    }
}
