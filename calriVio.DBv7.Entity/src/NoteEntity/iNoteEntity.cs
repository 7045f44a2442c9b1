/*
 * Maps tables of the notes database to records made only of auto-properties, with no checks or
 * logic. Integer columns are int and int? rather than the long used by the photo records. The two
 * note dates are double?, so a reader must convert stored values into these types before assigning
 * them.
 */
namespace calriVio.DBv7.Entity.NoteEntity
{
    public class ZACCOUNT
    {
        /// <summary>
        /// The explicit empty constructor adds nothing to the default one. Z_PK starts as 0, and
        /// every nullable, string and byte[] property starts as null.
        /// </summary>
        public ZACCOUNT()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZTYPE { get; set; }
        public int? ZDEFAULTSTORE { get; set; }
        public string ZACCOUNTIDENTIFIER { get; set; }
        public string ZCONSTRAINTSPATH { get; set; }
        public string ZNAME { get; set; }
    }
    public class ZNEXTID
    {
        public ZNEXTID()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZCOUNTER { get; set; }
    }
    /// <summary>
    /// ZNOTE declares no constructor, but C# still supplies a public parameterless one, so it is
    /// created like the other records. ZBODY and ZSTORE hold other rows' ids as plain numbers.
    /// </summary>
    public class ZNOTE
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZCONTAINSCJK { get; set; }
        public int? ZCONTENTTYPE { get; set; }
        public int? ZDELETEDFLAG { get; set; }
        public int? ZEXTERNALFLAGS { get; set; }
        public int? ZEXTERNALSEQUENCENUMBER { get; set; }
        public int? ZEXTERNALSERVERINTID { get; set; }
        public int? ZINTEGERID { get; set; }
        public int? ZISBOOKKEEPINGENTRY { get; set; }
        public int? ZBODY { get; set; }
        public int? ZSTORE { get; set; }
        /// <summary>
        /// Both dates are raw double? values, not DateTime. Turning them into calendar times is
        /// left to the caller.
        /// </summary>
        public double? ZCREATIONDATE { get; set; }
        public double? ZMODIFICATIONDATE { get; set; }
        public string ZAUTHOR { get; set; }
        public string ZGUID { get; set; }
        public string ZSERVERID { get; set; }
        public string ZSUMMARY { get; set; }
        public string ZTITLE { get; set; }
    }
    /// <summary>
    /// ZCONTENT and ZEXTERNALCONTENTREF are independent strings, and either may be null.
    /// ZEXTERNALREPRESENTATION stays unparsed bytes.
    /// </summary>
    public class ZNOTEBODY
    {
        public ZNOTEBODY()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZOWNER { get; set; }
        public string ZCONTENT { get; set; }
        public string ZEXTERNALCONTENTREF { get; set; }
        public byte[] ZEXTERNALREPRESENTATION { get; set; }
    }
    public class ZNOTECHANGE
    {
        public ZNOTECHANGE()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZCHANGETYPE { get; set; }
        public int? ZSTORE { get; set; }
        /// <summary>
        /// The three id lists arrive as byte arrays, so whoever reads them must decode their
        /// layout.
        /// </summary>
        public byte[] ZNOTEINTEGERIDS { get; set; }
        public byte[] ZNOTESERVERIDS { get; set; }
        public byte[] ZNOTESERVERINTIDS { get; set; }
    }
    public class ZPROPERTY
    {
        public ZPROPERTY()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public string ZPROPERTYKEY { get; set; }
        public byte[] ZPROPERTYVALUE { get; set; }
    }
    public class ZSTORE
    {
        public ZSTORE()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZACCOUNT { get; set; }
        public string ZEXTERNALIDENTIFIER { get; set; }
        public string ZNAME { get; set; }
        public string ZSYNCANCHOR { get; set; }
    }
    /// <summary>
    /// This is a different type from the photo namespace's Z_METADATA. Its Z_VERSION is int rather
    /// than long, so copying between them converts the value's type.
    /// </summary>
    public class Z_METADATA
    {
        public Z_METADATA()
        {
        }

        public int Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }
    }
    public class Z_PRIMARYKEY
    {
        public Z_PRIMARYKEY()
        {
        }

        public int Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public int? Z_SUPER { get; set; }
        public int? Z_MAX { get; set; }
    }
}
