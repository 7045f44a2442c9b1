/*
 * Plain data classes, one per table of the photo-library database, let rows be read into typed
 * objects through SqlSugar, which by default takes the class name as the table name and each
 * property name as the column name. The classes hold no logic, no shared state and no required
 * call order: a query fills the properties and the caller reads them. Links between tables appear
 * only as raw Int64? or String values, never as navigation properties, so any join has to be
 * written in the query or in the caller. Integers map to Int64?, reals to Double?, text to String
 * and blobs to Byte[].
 */
using calriVio.DBv13.Entity;
using System;

namespace calriVio.DBv13.Entity.PhotoEntity
{
    /// <summary>
    /// Every class declares Z_PK as a non-nullable long while its other numeric columns are Int64?
    /// or Double?, so a NULL in any other numeric column arrives as null rather than 0 and must be
    /// checked before arithmetic. Renaming this class or any property changes the table or column
    /// name SqlSugar looks for by default.
    /// </summary>
    public class ATRANSACTION
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZAUTHORTS { get; set; }
        public Int64? ZBUNDLEIDTS { get; set; }
        public Int64? ZCONTEXTNAMETS { get; set; }
        public Int64? ZPROCESSIDTS { get; set; }
        /// <summary>
        /// ZTIMESTAMP is kept as a raw Double? with no conversion; turning it into a DateTime is
        /// left to the caller, and a null has to be handled before that step.
        /// </summary>
        public Double? ZTIMESTAMP { get; set; }
        public String ZAUTHOR { get; set; }
        public String ZBUNDLEID { get; set; }
        public String ZCONTEXTNAME { get; set; }
        public String ZPROCESSID { get; set; }
        /// <summary>
        /// ZQUERYGEN is held as an unparsed Byte[]; the property starts as null and nothing here
        /// reads its contents.
        /// </summary>
        public Byte[] ZQUERYGEN { get; set; }
    }

    /// <summary>
    /// The smallest shape in the file: the three Z_ columns every class shares plus one String,
    /// which can be null as well as empty, so both cases need handling before display.
    /// </summary>
    public class ATRANSACTIONSTRING
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public String ZNAME { get; set; }
    }

    /// <summary>
    /// The widest class in the file; every column besides Z_PK is nullable, so a row with only a
    /// few populated columns leaves the rest null rather than zero or empty.
    /// </summary>
    public class ZADDITIONALASSETATTRIBUTES
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZALLOWEDFORANALYSIS { get; set; }
        public Int64? ZCAMERACAPTUREDEVICE { get; set; }
        public Int64? ZCLOUDAVALANCHEPICKTYPE { get; set; }
        public Int64? ZCLOUDGROUPINGSTATE { get; set; }
        public Int64? ZCLOUDKINDSUBTYPE { get; set; }
        public Int64? ZCLOUDRECOVERYSTATE { get; set; }
        public Int64? ZCLOUDSTATERECOVERYATTEMPTSCOUNT { get; set; }
        public Int64? ZDESTINATIONASSETCOPYSTATE { get; set; }
        /// <summary>
        /// If the embedded thumbnail offset and length are used to cut bytes out of a file, both
        /// must have values and together fit inside the file: offset 100 with length 50 covers
        /// bytes 100 through 149.
        /// </summary>
        public Int64? ZEMBEDDEDTHUMBNAILHEIGHT { get; set; }
        public Int64? ZEMBEDDEDTHUMBNAILLENGTH { get; set; }
        public Int64? ZEMBEDDEDTHUMBNAILOFFSET { get; set; }
        public Int64? ZEMBEDDEDTHUMBNAILWIDTH { get; set; }
        public Int64? ZIMPORTEDBY { get; set; }
        public Int64? ZINFERREDTIMEZONEOFFSET { get; set; }
        public Int64? ZLOCATIONHASH { get; set; }
        public Int64? ZORIGINALFILESIZE { get; set; }
        /// <summary>
        /// Width and height are separate Int64? values; an aspect ratio needs both non-null and a
        /// non-zero height, for example 4032 and 3024 give about 1.333.
        /// </summary>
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
        public Int64? Z34_ASSET { get; set; }
        public Int64? ZASSETDESCRIPTION { get; set; }
        public Int64? ZEDITEDIPTCATTRIBUTES { get; set; }
        public Int64? ZMEDIAMETADATA { get; set; }
        public Int64? ZSCENEPRINT { get; set; }
        public Int64? ZUNMANAGEDADJUSTMENT { get; set; }
        /// <summary>
        /// These three dates are Double? with no conversion applied, in the same raw form as the
        /// date columns of the other classes.
        /// </summary>
        public Double? ZALTERNATEIMPORTIMAGEDATE { get; set; }
        public Double? ZLASTUPLOADATTEMPTDATE { get; set; }
        public Double? ZSCENEANALYSISTIMESTAMP { get; set; }
        public String ZADJUSTEDFINGERPRINT { get; set; }
        public String ZCREATORBUNDLEID { get; set; }
        public String ZEDITORBUNDLEID { get; set; }
        public String ZEXIFTIMESTAMPSTRING { get; set; }
        public String ZIMPORTSESSIONID { get; set; }
        public String ZMASTERFINGERPRINT { get; set; }
        public String ZMEDIAMETADATATYPE { get; set; }
        public String ZMONTAGE { get; set; }
        public String ZORIGINALASSETSUUID { get; set; }
        public String ZORIGINALFILENAME { get; set; }
        public String ZORIGINATINGASSETIDENTIFIER { get; set; }
        public String ZPHOTOSTREAMTAGID { get; set; }
        public String ZPUBLICGLOBALUUID { get; set; }
        public String ZSHAREORIGINATOR { get; set; }
        public String ZSNOWDAYIDENTIFIER { get; set; }
        public String ZSNOWDAYSNOWPLOWIDENTIFIER { get; set; }
        public String ZSNOWPLOWGROUPUUID { get; set; }
        public String ZTIMEZONENAME { get; set; }
        public String ZTITLE { get; set; }
        /// <summary>
        /// The six Byte[] columns are kept as unparsed blobs; each starts as null and none is
        /// decoded in this class.
        /// </summary>
        public Byte[] ZDISTANCEIDENTITY { get; set; }
        public Byte[] ZFACEREGIONS { get; set; }
        public Byte[] ZORIGINALHASH { get; set; }
        public Byte[] ZPLACEANNOTATIONDATA { get; set; }
        public Byte[] ZREVERSELOCATIONDATA { get; set; }
        public Byte[] ZSHIFTEDLOCATIONDATA { get; set; }
    }

    /// <summary>
    /// ZFILTERNAME text and the ZFILTERSETTINGS blob are independent nullable columns, so code
    /// reading the settings cannot rely on a name being present, or the reverse.
    /// </summary>
    public class ZADJUSTMENT
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZIDENTIFIER { get; set; }
        public Int64? ZASSET { get; set; }
        public Int64? Z34_ASSET { get; set; }
        public Int64? Z_FOK_ASSET { get; set; }
        public String ZFILTERNAME { get; set; }
        public Byte[] ZFILTERSETTINGS { get; set; }
    }

    /// <summary>
    /// Holds an integer ZIDENTIFIER and a text ZUUID side by side; either can identify the row to a
    /// caller, and neither is checked against the other here.
    /// </summary>
    public class ZALBUMLIST
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZIDENTIFIER { get; set; }
        public Int64? ZNEEDSREORDERINGNUMBER { get; set; }
        public String ZUUID { get; set; }
    }

    /// <summary>
    /// Carries both an integer ZASSET and a string ZASSETUUID, so a row can be matched to other
    /// records either by number or by string; no rule here keeps the two consistent.
    /// </summary>
    public class ZASSETANALYSISSTATE
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZANALYSISSTATE { get; set; }
        public Int64? ZWORKERFLAGS { get; set; }
        public Int64? ZWORKERTYPE { get; set; }
        public Int64? ZASSET { get; set; }
        public Int64? Z34_ASSET { get; set; }
        public Double? ZIGNOREUNTILDATE { get; set; }
        public Double? ZLASTIGNOREDDATE { get; set; }
        /// <summary>
        /// ZSORTTOKEN is a Double?, and C# comparison operators on nullable values return false
        /// whenever either side is null, so ordering by it needs an explicit rule for rows without
        /// a token.
        /// </summary>
        public Double? ZSORTTOKEN { get; set; }
        public String ZASSETUUID { get; set; }
    }

    /// <summary>
    /// ZLONGDESCRIPTION is free text that can be null; ZASSETATTRIBUTES is a plain Int64? with no
    /// typed reference to any other class, so reaching the related row takes a separate lookup.
    /// </summary>
    public class ZASSETDESCRIPTION
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZASSETATTRIBUTES { get; set; }
        public String ZLONGDESCRIPTION { get; set; }
    }

    /// <summary>
    /// The three ZENTRY...GUID columns are strings, so matching them against other text columns
    /// such as ZCLOUDSHAREDALBUMINVITATIONRECORD.ZALBUMGUID is a string comparison in which null
    /// and letter case both matter.
    /// </summary>
    public class ZCLOUDFEEDENTRY
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZENTRYPRIORITYNUMBER { get; set; }
        public Int64? ZENTRYTYPENUMBER { get; set; }
        public Double? ZENTRYDATE { get; set; }
        public String ZENTRYALBUMGUID { get; set; }
        public String ZENTRYINVITATIONRECORDGUID { get; set; }
        public String ZENTRYCLOUDASSETGUID { get; set; }
    }

    /// <summary>
    /// ZORIGINALFILENAME can be null, so any output file name built from it needs a fallback;
    /// ZCREATIONDATE and ZIMPORTDATE stay raw Double? values like every other date here.
    /// </summary>
    public class ZCLOUDMASTER
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZCLOUDLOCALSTATE { get; set; }
        public Int64? ZFULLSIZEJPEGSOURCE { get; set; }
        public Int64? ZIMPORTEDBY { get; set; }
        public Int64? ZORIGINALORIENTATION { get; set; }
        public Int64? ZPLACEHOLDERSTATE { get; set; }
        public Int64? ZVIDEOFRAMERATE { get; set; }
        public Int64? ZMEDIAMETADATA { get; set; }
        public Int64? ZMOMENTSHARE { get; set; }
        public Double? ZCREATIONDATE { get; set; }
        public Double? ZIMPORTDATE { get; set; }
        public String ZCLOUDMASTERGUID { get; set; }
        public String ZCODECNAME { get; set; }
        public String ZIMPORTSESSIONID { get; set; }
        public String ZMEDIAMETADATATYPE { get; set; }
        public String ZORIGINALFILENAME { get; set; }
        public String ZORIGINATINGASSETIDENTIFIER { get; set; }
        public String ZUNIFORMTYPEIDENTIFIER { get; set; }
    }

    /// <summary>
    /// ZDATA is the only payload in this class; the two Int64? columns beside it are plain numbers
    /// for the caller to join on, and both may be null at once.
    /// </summary>
    public class ZCLOUDMASTERMEDIAMETADATA
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZCLOUDMASTER { get; set; }
        public Byte[] ZDATA { get; set; }
        public Int64? ZADDITIONALASSETATTRIBUTES { get; set; }
    }

    /// <summary>
    /// ZFILEPATH is text kept exactly as read; a null means the row names no file, so any lookup on
    /// disk or in a backup built from it must check first.
    /// </summary>
    public class ZCLOUDRESOURCE
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZCLOUDLOCALSTATE { get; set; }
        public Int64? ZFILESIZE { get; set; }
        public Int64? ZHEIGHT { get; set; }
        /// <summary>
        /// ZISAVAILABLE and ZISLOCALLYAVAILABLE are Int64? rather than bool, so a test such as
        /// ZISAVAILABLE == 1 is false both for 0 and for null.
        /// </summary>
        public Int64? ZISAVAILABLE { get; set; }
        public Int64? ZISLOCALLYAVAILABLE { get; set; }
        public Int64? ZPREFETCHCOUNT { get; set; }
        public Int64? ZSOURCETYPE { get; set; }
        public Int64? ZTYPE { get; set; }
        public Int64? ZWIDTH { get; set; }
        public Int64? ZASSET { get; set; }
        public Int64? Z34_ASSET { get; set; }
        public Int64? ZCLOUDMASTER { get; set; }
        public Double? ZDATECREATED { get; set; }
        public Double? ZLASTONDEMANDDOWNLOADDATE { get; set; }
        public Double? ZLASTPREFETCHDATE { get; set; }
        public Double? ZPRUNEDAT { get; set; }
        public String ZASSETUUID { get; set; }
        public String ZFILEPATH { get; set; }
        public String ZFINGERPRINT { get; set; }
        public String ZITEMIDENTIFIER { get; set; }
        public String ZUNIFORMTYPEIDENTIFIER { get; set; }
    }

    /// <summary>
    /// The invitee name columns are separate nullable strings, so a display name cannot assume
    /// ZINVITEEFULLNAME is filled when the first and last names are, or the reverse.
    /// </summary>
    public class ZCLOUDSHAREDALBUMINVITATIONRECORD
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZINVITATIONSTATE { get; set; }
        public Int64? ZINVITATIONSTATELOCAL { get; set; }
        public Int64? ZINVITEEEMAILKEY { get; set; }
        /// <summary>
        /// ZISMINE is an Int64? flag, not a bool; comparing it to 1 treats null the same as 0.
        /// </summary>
        public Int64? ZISMINE { get; set; }
        public Int64? ZALBUM { get; set; }
        public Int64? Z_FOK_ALBUM { get; set; }
        public Double? ZINVITEESUBSCRIPTIONDATE { get; set; }
        public String ZALBUMGUID { get; set; }
        public String ZCLOUDGUID { get; set; }
        public String ZINVITEEFIRSTNAME { get; set; }
        public String ZINVITEEFULLNAME { get; set; }
        public String ZINVITEEHASHEDPERSONID { get; set; }
        public String ZINVITEELASTNAME { get; set; }
    }

    /// <summary>
    /// The ZIS... columns are Int64? flags, not bools, so ZISLIKE == 1 is false for both 0 and
    /// null; a caller separating likes from comments has to decide where null rows belong.
    /// </summary>
    public class ZCLOUDSHAREDCOMMENT
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZISBATCHCOMMENT { get; set; }
        public Int64? ZISCAPTION { get; set; }
        public Int64? ZISDELETABLE { get; set; }
        public Int64? ZISLIKE { get; set; }
        public Int64? ZISMYCOMMENT { get; set; }
        public Int64? ZCLOUDFEEDCOMMENTENTRY { get; set; }
        public Int64? ZCLOUDFEEDLIKECOMMENTENTRY { get; set; }
        public Int64? ZCOMMENTEDASSET { get; set; }
        public Int64? Z34_COMMENTEDASSET { get; set; }
        public Int64? ZLIKEDASSET { get; set; }
        public Int64? Z34_LIKEDASSET { get; set; }
        public Int64? Z_FOK_LIKEDASSET { get; set; }
        public Int64? Z_FOK_CLOUDFEEDCOMMENTENTRY { get; set; }
        public Int64? Z_FOK_COMMENTEDASSET { get; set; }
        public Int64? Z_FOK_CLOUDFEEDLIKECOMMENTENTRY { get; set; }
        /// <summary>
        /// ZCOMMENTCLIENTDATE and ZCOMMENTDATE are separate Double? values and either can be null,
        /// so sorting comments by one of them needs a rule for rows that lack it.
        /// </summary>
        public Double? ZCOMMENTCLIENTDATE { get; set; }
        public Double? ZCOMMENTDATE { get; set; }
        public String ZCLOUDGUID { get; set; }
        /// <summary>
        /// ZCOMMENTTEXT can be null, which is distinct from an empty string and needs its own check
        /// before display.
        /// </summary>
        public String ZCOMMENTTEXT { get; set; }
        public String ZCOMMENTTYPE { get; set; }
        public String ZCOMMENTERHASHEDPERSONID { get; set; }
    }

    /// <summary>
    /// Holds one ZFOURCHARCODENAME string per row, read as stored; it may be null.
    /// </summary>
    public class ZCODEC
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public String ZFOURCHARCODENAME { get; set; }
    }

    /// <summary>
    /// Every score is a Double? and null differs from 0.0: averaging 0.5, null and 0.7 gives 0.4 if
    /// null is treated as zero but 0.6 if null rows are skipped, so combining scores must choose
    /// one rule on purpose.
    /// </summary>
    public class ZCOMPUTEDASSETATTRIBUTES
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZASSET { get; set; }
        public Int64? Z34_ASSET { get; set; }
        public Double? ZFAILURESCORE { get; set; }
        public Double? ZHARMONIOUSCOLORSCORE { get; set; }
        public Double? ZIMMERSIVENESSSCORE { get; set; }
        public Double? ZINTERESTINGSUBJECTSCORE { get; set; }
        public Double? ZINTRUSIVEOBJECTPRESENCESCORE { get; set; }
        public Double? ZLIVELYCOLORSCORE { get; set; }
        public Double? ZLOWLIGHT { get; set; }
        public Double? ZNOISESCORE { get; set; }
        public Double? ZPLEASANTCAMERATILTSCORE { get; set; }
        public Double? ZPLEASANTCOMPOSITIONSCORE { get; set; }
        public Double? ZPLEASANTLIGHTINGSCORE { get; set; }
        public Double? ZPLEASANTPATTERNSCORE { get; set; }
        public Double? ZPLEASANTPERSPECTIVESCORE { get; set; }
        public Double? ZPLEASANTPOSTPROCESSINGSCORE { get; set; }
        public Double? ZPLEASANTREFLECTIONSSCORE { get; set; }
        public Double? ZPLEASANTSYMMETRYSCORE { get; set; }
        public Double? ZSHARPLYFOCUSEDSUBJECTSCORE { get; set; }
        public Double? ZTASTEFULLYBLURREDSCORE { get; set; }
        public Double? ZWELLCHOSENSUBJECTSCORE { get; set; }
        public Double? ZWELLFRAMEDSUBJECTSCORE { get; set; }
        public Double? ZWELLTIMEDSHOTSCORE { get; set; }
        public Double? ZINTERACTIONSCORE { get; set; }
        public Double? ZBEHAVIORALSCORE { get; set; }
    }

    /// <summary>
    /// Identifies its face, person and asset through UUID strings rather than integer columns, so
    /// matching these rows to ZDETECTEDFACE goes through string comparison, for example against
    /// ZDETECTEDFACE.ZUUID.
    /// </summary>
    public class ZDEFERREDREBUILDFACE
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZCLOUDNAMESOURCE { get; set; }
        public Int64? ZCLUSTERREJECTED { get; set; }
        public Int64? ZFACEALGORITHMVERSION { get; set; }
        public Int64? ZHIDDEN { get; set; }
        public Int64? ZMANUAL { get; set; }
        public Int64? ZNAMESOURCE { get; set; }
        public Int64? ZREJECTED { get; set; }
        public Int64? ZREPRESENTATIVE { get; set; }
        /// <summary>
        /// ZCENTERX, ZCENTERY and ZSIZE are Double? values with no scaling applied here; if any of
        /// them is null the face region cannot be placed.
        /// </summary>
        public Double? ZCENTERX { get; set; }
        public Double? ZCENTERY { get; set; }
        public Double? ZSIZE { get; set; }
        public String ZASSETCLOUDGUID { get; set; }
        public String ZASSETUUID { get; set; }
        public String ZPERSONUUID { get; set; }
        public String ZUUID { get; set; }
        public String ZFACEUUID { get; set; }
    }

    /// <summary>
    /// The many Int64? attribute columns are kept as raw numbers, not enums, so their values pass
    /// through unchanged and a null means the row holds nothing for that column.
    /// </summary>
    public class ZDETECTEDFACE
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZAGETYPE { get; set; }
        public Int64? ZASSETVISIBLE { get; set; }
        public Int64? ZBALDTYPE { get; set; }
        public Int64? ZCLOUDLOCALSTATE { get; set; }
        public Int64? ZCLOUDNAMESOURCE { get; set; }
        public Int64? ZCLUSTERSEQUENCENUMBER { get; set; }
        public Int64? ZCONFIRMEDFACECROPGENERATIONSTATE { get; set; }
        public Int64? ZEYEMAKEUPTYPE { get; set; }
        public Int64? ZEYESSTATE { get; set; }
        public Int64? ZFACEALGORITHMVERSION { get; set; }
        public Int64? ZFACIALHAIRTYPE { get; set; }
        public Int64? ZGENDERTYPE { get; set; }
        public Int64? ZGLASSESTYPE { get; set; }
        public Int64? ZHAIRCOLORTYPE { get; set; }
        public Int64? ZHASSMILE { get; set; }
        public Int64? ZHIDDEN { get; set; }
        public Int64? ZISINTRASH { get; set; }
        public Int64? ZISLEFTEYECLOSED { get; set; }
        public Int64? ZISRIGHTEYECLOSED { get; set; }
        public Int64? ZLIPMAKEUPTYPE { get; set; }
        public Int64? ZMANUAL { get; set; }
        public Int64? ZNAMESOURCE { get; set; }
        public Int64? ZQUALITYMEASURE { get; set; }
        public Int64? ZSMILETYPE { get; set; }
        public Int64? ZSOURCEHEIGHT { get; set; }
        public Int64? ZSOURCEWIDTH { get; set; }
        public Int64? ZTRAININGTYPE { get; set; }
        /// <summary>
        /// ZASSET, ZPERSON, ZFACEGROUP and the other Int64? columns from here down are plain
        /// numbers for joins; no navigation property loads the related rows.
        /// </summary>
        public Int64? ZASSET { get; set; }
        public Int64? Z34_ASSET { get; set; }
        public Int64? ZFACECROP { get; set; }
        public Int64? ZFACEGROUP { get; set; }
        public Int64? ZFACEGROUPBEINGKEYFACE { get; set; }
        public Int64? ZFACEPRINT { get; set; }
        public Int64? ZPERSON { get; set; }
        public Int64? ZPERSONBEINGKEYFACE { get; set; }
        public Double? ZADJUSTMENTVERSION { get; set; }
        public Double? ZBLURSCORE { get; set; }
        /// <summary>
        /// Position, eye, mouth and angle values are Double? with no unit conversion here; any
        /// drawing or cropping must supply its own scale and skip rows with null coordinates.
        /// </summary>
        public Double? ZCENTERX { get; set; }
        public Double? ZCENTERY { get; set; }
        public Double? ZLEFTEYEX { get; set; }
        public Double? ZLEFTEYEY { get; set; }
        public Double? ZMOUTHX { get; set; }
        public Double? ZMOUTHY { get; set; }
        public Double? ZPOSEYAW { get; set; }
        public Double? ZQUALITY { get; set; }
        public Double? ZRIGHTEYEX { get; set; }
        public Double? ZRIGHTEYEY { get; set; }
        public Double? ZROLL { get; set; }
        public Double? ZSIZE { get; set; }
        public Double? ZYAW { get; set; }
        public String ZGROUPINGIDENTIFIER { get; set; }
        public String ZMASTERIDENTIFIER { get; set; }
        public String ZUUID { get; set; }
    }

    /// <summary>
    /// ZASSOCIATEDPERSON and ZKEYFACE are plain Int64? values, so reaching the related person or
    /// face means a separate query that matches them by number.
    /// </summary>
    public class ZDETECTEDFACEGROUP
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZPERSONBUILDERSTATE { get; set; }
        public Int64? ZUNNAMEDFACECOUNT { get; set; }
        public Int64? ZASSOCIATEDPERSON { get; set; }
        public Int64? ZKEYFACE { get; set; }
        public String ZUUID { get; set; }
    }

    /// <summary>
    /// ZDATA is an opaque Byte[] that starts as null and is never parsed here; ZFACEPRINTVERSION is
    /// kept alongside it as a plain nullable integer.
    /// </summary>
    public class ZDETECTEDFACEPRINT
    {
        public long Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZFACEPRINTVERSION { get; set; }
        public Int64? ZFACE { get; set; }
        public Byte[] ZDATA { get; set; }
    }
}
