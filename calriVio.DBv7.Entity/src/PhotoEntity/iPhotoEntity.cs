/*
 * Holds rows from tables of the photo database as mutable records. Each column has a private field
 * behind a plain getter and setter that neither checks nor converts the value. A reader fills an
 * instance by setting properties, and callers read them back. Nothing here queries, validates or
 * links rows, so long columns that name another row are only numbers for the consuming code to
 * resolve. Nullable columns keep null apart from 0, while non-nullable columns read as 0 until
 * they are assigned.
 */
using System;




namespace calriVio.DBv7.Entity.PhotoEntity
{
    /// <summary>
    /// Record for one row of the moment table. It has three cached counts, several long columns
    /// that refer to other rows, start, end and representative dates, a title, and three blobs kept
    /// as raw bytes.
    /// </summary>
    public class ZMOMENT
    {
        /// <summary>
        /// This is the only column here that is not Nullable. A new ZMOMENT reports 0 until a
        /// reader assigns it, so 0 cannot tell an unset record from a row whose key is 0.
        /// </summary>
        private long _Z_PK;
        public long Z_PK
        {
            get { return _Z_PK; }
            set { _Z_PK = value; }
        }
        private Nullable<long> _Z_ENT;
        public Nullable<long> Z_ENT
        {
            get { return _Z_ENT; }
            set { _Z_ENT = value; }
        }
        private Nullable<long> _Z_OPT;
        public Nullable<long> Z_OPT
        {
            get { return _Z_OPT; }
            set { _Z_OPT = value; }
        }
        /// <summary>
        /// The three cached counts are separate nullable columns. Nothing here keeps ZCACHEDCOUNT
        /// in step with ZCACHEDPHOTOSCOUNT and ZCACHEDVIDEOSCOUNT, so a consumer that relies on
        /// their relation must check it itself.
        /// </summary>
        private Nullable<long> _ZCACHEDCOUNT;
        public Nullable<long> ZCACHEDCOUNT
        {
            get { return _ZCACHEDCOUNT; }
            set { _ZCACHEDCOUNT = value; }
        }
        private Nullable<long> _ZCACHEDPHOTOSCOUNT;
        public Nullable<long> ZCACHEDPHOTOSCOUNT
        {
            get { return _ZCACHEDPHOTOSCOUNT; }
            set { _ZCACHEDPHOTOSCOUNT = value; }
        }
        private Nullable<long> _ZCACHEDVIDEOSCOUNT;
        public Nullable<long> ZCACHEDVIDEOSCOUNT
        {
            get { return _ZCACHEDVIDEOSCOUNT; }
            set { _ZCACHEDVIDEOSCOUNT = value; }
        }
        private Nullable<long> _ZGENERATIONTYPE;
        public Nullable<long> ZGENERATIONTYPE
        {
            get { return _ZGENERATIONTYPE; }
            set { _ZGENERATIONTYPE = value; }
        }
        /// <summary>
        /// Held as a nullable long rather than a bool, and any number set is kept as is. A test
        /// such as == 1 is false both for null and for 0.
        /// </summary>
        private Nullable<long> _ZREVERSELOCATIONDATAISVALID;
        public Nullable<long> ZREVERSELOCATIONDATAISVALID
        {
            get { return _ZREVERSELOCATIONDATAISVALID; }
            set { _ZREVERSELOCATIONDATAISVALID = value; }
        }
        /// <summary>
        /// Holds another row's id as a bare number, with no object reference or lookup behind it.
        /// </summary>
        private Nullable<long> _ZMEGAMOMENTLIST;
        public Nullable<long> ZMEGAMOMENTLIST
        {
            get { return _ZMEGAMOMENTLIST; }
            set { _ZMEGAMOMENTLIST = value; }
        }
        private Nullable<long> _ZMOMENTLIBRARY;
        public Nullable<long> ZMOMENTLIBRARY
        {
            get { return _ZMOMENTLIBRARY; }
            set { _ZMOMENTLIBRARY = value; }
        }
        private Nullable<long> _ZYEARMOMENTLIST;
        public Nullable<long> ZYEARMOMENTLIST
        {
            get { return _ZYEARMOMENTLIST; }
            set { _ZYEARMOMENTLIST = value; }
        }
        /// <summary>
        /// The Z_FOK columns are stored apart from ZMOMENTLIBRARY, ZMEGAMOMENTLIST and
        /// ZYEARMOMENTLIST. Setting one never changes its partner.
        /// </summary>
        private Nullable<long> _Z_FOK_MOMENTLIBRARY;
        public Nullable<long> Z_FOK_MOMENTLIBRARY
        {
            get { return _Z_FOK_MOMENTLIBRARY; }
            set { _Z_FOK_MOMENTLIBRARY = value; }
        }
        private Nullable<long> _Z_FOK_MEGAMOMENTLIST;
        public Nullable<long> Z_FOK_MEGAMOMENTLIST
        {
            get { return _Z_FOK_MEGAMOMENTLIST; }
            set { _Z_FOK_MEGAMOMENTLIST = value; }
        }
        private Nullable<long> _Z_FOK_YEARMOMENTLIST;
        public Nullable<long> Z_FOK_YEARMOMENTLIST
        {
            get { return _Z_FOK_YEARMOMENTLIST; }
            set { _Z_FOK_YEARMOMENTLIST = value; }
        }
        /// <summary>
        /// Dates are held as DateTime values, so any conversion from the database's stored form has
        /// to happen before they are set. Null marks a date that was not given.
        /// </summary>
        private Nullable<DateTime> _ZENDDATE;
        public Nullable<DateTime> ZENDDATE
        {
            get { return _ZENDDATE; }
            set { _ZENDDATE = value; }
        }
        private Nullable<DateTime> _ZREPRESENTATIVEDATE;
        public Nullable<DateTime> ZREPRESENTATIVEDATE
        {
            get { return _ZREPRESENTATIVEDATE; }
            set { _ZREPRESENTATIVEDATE = value; }
        }
        private Nullable<DateTime> _ZSTARTDATE;
        public Nullable<DateTime> ZSTARTDATE
        {
            get { return _ZSTARTDATE; }
            set { _ZSTARTDATE = value; }
        }
        /// <summary>
        /// Strings start as null, not as an empty string, so callers must check for null before
        /// using the title.
        /// </summary>
        private string _ZTITLE;
        public string ZTITLE
        {
            get { return _ZTITLE; }
            set { _ZTITLE = value; }
        }
        /// <summary>
        /// A byte[] property hands out the stored array itself, the same reference that was set.
        /// Changing its bytes through one holder changes what every other holder of the record
        /// sees.
        /// </summary>
        private byte[] _ZUUID;
        public byte[] ZUUID
        {
            get { return _ZUUID; }
            set { _ZUUID = value; }
        }
        /// <summary>
        /// Both location blobs are kept as opaque bytes and are never parsed by this record.
        /// </summary>
        private byte[] _ZAPPROXIMATELOCATIONDATA;
        public byte[] ZAPPROXIMATELOCATIONDATA
        {
            get { return _ZAPPROXIMATELOCATIONDATA; }
            set { _ZAPPROXIMATELOCATIONDATA = value; }
        }
        private byte[] _ZREVERSELOCATIONDATA;
        public byte[] ZREVERSELOCATIONDATA
        {
            get { return _ZREVERSELOCATIONDATA; }
            set { _ZREVERSELOCATIONDATA = value; }
        }
    }
    /// <summary>
    /// Carries only the key plus the Z_ENT and Z_OPT columns that every entity record in this
    /// namespace shares.
    /// </summary>
    public class ZMOMENTLIBRARY
    {
        private long _Z_PK;
        public long Z_PK
        {
            get { return _Z_PK; }
            set { _Z_PK = value; }
        }
        private Nullable<long> _Z_ENT;
        public Nullable<long> Z_ENT
        {
            get { return _Z_ENT; }
            set { _Z_ENT = value; }
        }
        private Nullable<long> _Z_OPT;
        public Nullable<long> Z_OPT
        {
            get { return _Z_OPT; }
            set { _Z_OPT = value; }
        }
    }
    /// <summary>
    /// Shares the date, title and reverse-location columns of ZMOMENT and adds a granularity level
    /// and a sort index. It has no counts, UUID or approximate-location blob.
    /// </summary>
    public class ZMOMENTLIST
    {
        private long _Z_PK;
        public long Z_PK
        {
            get { return _Z_PK; }
            set { _Z_PK = value; }
        }
        private Nullable<long> _Z_ENT;
        public Nullable<long> Z_ENT
        {
            get { return _Z_ENT; }
            set { _Z_ENT = value; }
        }
        private Nullable<long> _Z_OPT;
        public Nullable<long> Z_OPT
        {
            get { return _Z_OPT; }
            set { _Z_OPT = value; }
        }
        private Nullable<long> _ZGENERATIONTYPE;
        public Nullable<long> ZGENERATIONTYPE
        {
            get { return _ZGENERATIONTYPE; }
            set { _ZGENERATIONTYPE = value; }
        }
        private Nullable<long> _ZGRANULARITYLEVEL;
        public Nullable<long> ZGRANULARITYLEVEL
        {
            get { return _ZGRANULARITYLEVEL; }
            set { _ZGRANULARITYLEVEL = value; }
        }
        private Nullable<long> _ZREVERSELOCATIONDATAISVALID;
        public Nullable<long> ZREVERSELOCATIONDATAISVALID
        {
            get { return _ZREVERSELOCATIONDATAISVALID; }
            set { _ZREVERSELOCATIONDATAISVALID = value; }
        }
        /// <summary>
        /// Sorting on this nullable value needs a rule for null. In C#, &lt;, &gt; and similar
        /// comparisons with a null Nullable&lt;long&gt; operand are always false.
        /// </summary>
        private Nullable<long> _ZSORTINDEX;
        public Nullable<long> ZSORTINDEX
        {
            get { return _ZSORTINDEX; }
            set { _ZSORTINDEX = value; }
        }
        private Nullable<DateTime> _ZENDDATE;
        public Nullable<DateTime> ZENDDATE
        {
            get { return _ZENDDATE; }
            set { _ZENDDATE = value; }
        }
        private Nullable<DateTime> _ZREPRESENTATIVEDATE;
        public Nullable<DateTime> ZREPRESENTATIVEDATE
        {
            get { return _ZREPRESENTATIVEDATE; }
            set { _ZREPRESENTATIVEDATE = value; }
        }
        private Nullable<DateTime> _ZSTARTDATE;
        public Nullable<DateTime> ZSTARTDATE
        {
            get { return _ZSTARTDATE; }
            set { _ZSTARTDATE = value; }
        }
        private string _ZTITLE;
        public string ZTITLE
        {
            get { return _ZTITLE; }
            set { _ZTITLE = value; }
        }
        private byte[] _ZREVERSELOCATIONDATA;
        public byte[] ZREVERSELOCATIONDATA
        {
            get { return _ZREVERSELOCATIONDATA; }
            set { _ZREVERSELOCATIONDATA = value; }
        }
    }
    /// <summary>
    /// Record with a compressed size, an index, two asset id columns, capture and modification
    /// dates, two file names and a type identifier string.
    /// </summary>
    public class ZSIDECARFILE
    {
        private long _Z_PK;
        public long Z_PK
        {
            get { return _Z_PK; }
            set { _Z_PK = value; }
        }
        private Nullable<long> _Z_ENT;
        public Nullable<long> Z_ENT
        {
            get { return _Z_ENT; }
            set { _Z_ENT = value; }
        }
        private Nullable<long> _Z_OPT;
        public Nullable<long> Z_OPT
        {
            get { return _Z_OPT; }
            set { _Z_OPT = value; }
        }
        private Nullable<long> _ZCOMPRESSEDSIZE;
        public Nullable<long> ZCOMPRESSEDSIZE
        {
            get { return _ZCOMPRESSEDSIZE; }
            set { _ZCOMPRESSEDSIZE = value; }
        }
        private Nullable<long> _ZINDEX;
        public Nullable<long> ZINDEX
        {
            get { return _ZINDEX; }
            set { _ZINDEX = value; }
        }
        private Nullable<long> _ZASSET;
        public Nullable<long> ZASSET
        {
            get { return _ZASSET; }
            set { _ZASSET = value; }
        }
        /// <summary>
        /// Stored as its own column next to ZASSET. The two are set independently, and nothing here
        /// keeps them equal.
        /// </summary>
        private Nullable<long> _Z17_ASSET;
        public Nullable<long> Z17_ASSET
        {
            get { return _Z17_ASSET; }
            set { _Z17_ASSET = value; }
        }
        private Nullable<DateTime> _ZCAPTUREDATE;
        public Nullable<DateTime> ZCAPTUREDATE
        {
            get { return _ZCAPTUREDATE; }
            set { _ZCAPTUREDATE = value; }
        }
        private Nullable<DateTime> _ZMODIFICATIONDATE;
        public Nullable<DateTime> ZMODIFICATIONDATE
        {
            get { return _ZMODIFICATIONDATE; }
            set { _ZMODIFICATIONDATE = value; }
        }
        private string _ZFILENAME;
        public string ZFILENAME
        {
            get { return _ZFILENAME; }
            set { _ZFILENAME = value; }
        }
        private string _ZORIGINALFILENAME;
        public string ZORIGINALFILENAME
        {
            get { return _ZORIGINALFILENAME; }
            set { _ZORIGINALFILENAME = value; }
        }
        private string _ZUNIFORMTYPEIDENTIFIER;
        public string ZUNIFORMTYPEIDENTIFIER
        {
            get { return _ZUNIFORMTYPEIDENTIFIER; }
            set { _ZUNIFORMTYPEIDENTIFIER = value; }
        }
    }
    /// <summary>
    /// Two-column link record. Both link columns are non-nullable longs, so an unset one reads as
    /// 0, while Z_FOK_10ALBUMS stays null when unset.
    /// </summary>
    public class Z_10ALBUMLISTS
    {
        private long _Z_10ALBUMS;
        public long Z_10ALBUMS
        {
            get { return _Z_10ALBUMS; }
            set { _Z_10ALBUMS = value; }
        }
        private long _Z_3ALBUMLISTS;
        public long Z_3ALBUMLISTS
        {
            get { return _Z_3ALBUMLISTS; }
            set { _Z_3ALBUMLISTS = value; }
        }
        private Nullable<long> _Z_FOK_10ALBUMS;
        public Nullable<long> Z_FOK_10ALBUMS
        {
            get { return _Z_FOK_10ALBUMS; }
            set { _Z_FOK_10ALBUMS = value; }
        }
    }
    /// <summary>
    /// Same shape as Z_10ALBUMLISTS. The two long columns default to 0, and the Z_FOK column
    /// defaults to null.
    /// </summary>
    public class Z_11ASSETS
    {
        private long _Z_11ALBUMS;
        public long Z_11ALBUMS
        {
            get { return _Z_11ALBUMS; }
            set { _Z_11ALBUMS = value; }
        }
        private long _Z_17ASSETS;
        public long Z_17ASSETS
        {
            get { return _Z_17ASSETS; }
            set { _Z_17ASSETS = value; }
        }
        private Nullable<long> _Z_FOK_17ASSETS;
        public Nullable<long> Z_FOK_17ASSETS
        {
            get { return _Z_FOK_17ASSETS; }
            set { _Z_FOK_17ASSETS = value; }
        }
    }
    /// <summary>
    /// Z_PLIST is kept as raw bytes and not parsed. A class of the same name with an int Z_VERSION
    /// exists in the note namespace, so code that imports both namespaces must qualify which one it
    /// means.
    /// </summary>
    public class Z_METADATA
    {
        private long _Z_VERSION;
        public long Z_VERSION
        {
            get { return _Z_VERSION; }
            set { _Z_VERSION = value; }
        }
        private string _Z_UUID;
        public string Z_UUID
        {
            get { return _Z_UUID; }
            set { _Z_UUID = value; }
        }
        private byte[] _Z_PLIST;
        public byte[] Z_PLIST
        {
            get { return _Z_PLIST; }
            set { _Z_PLIST = value; }
        }
    }
    /// <summary>
    /// Pairs a Z_ENT number with a Z_NAME. Here Z_ENT is a plain long, but the entity records hold
    /// Z_ENT as Nullable&lt;long&gt;, so matching the two needs HasValue or GetValueOrDefault on
    /// the record side.
    /// </summary>
    public class Z_PRIMARYKEY
    {
        private long _Z_ENT;
        public long Z_ENT
        {
            get { return _Z_ENT; }
            set { _Z_ENT = value; }
        }
        private string _Z_NAME;
        public string Z_NAME
        {
            get { return _Z_NAME; }
            set { _Z_NAME = value; }
        }
        private Nullable<long> _Z_SUPER;
        public Nullable<long> Z_SUPER
        {
            get { return _Z_SUPER; }
            set { _Z_SUPER = value; }
        }
        private Nullable<long> _Z_MAX;
        public Nullable<long> Z_MAX
        {
            get { return _Z_MAX; }
            set { _Z_MAX = value; }
        }
    }
}
