/*
 * Mirrors tables of the reminder store with the same plain class pattern as the voice memo
 * classes: empty constructors and auto-properties filled by column name.
 */
namespace calriVio.DBv15.Entity.ReminderEntity
{
    /// <summary>
    /// This ACHANGE shares its name and first columns with the voice memo one but adds ZTOMBSTONE4
    /// and lives in another namespace. The two types are not interchangeable, so code must import
    /// the namespace that matches the store it reads.
    /// </summary>
    public class ACHANGE
    {
        public ACHANGE()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZCHANGETYPE { get; set; }
        public int? ZENTITY { get; set; }
        public int? ZENTITYPK { get; set; }
        public int? ZTRANSACTIONID { get; set; }
        public byte[] ZCOLUMNS { get; set; }
        public byte[] ZTOMBSTONE0 { get; set; }
        public byte[] ZTOMBSTONE1 { get; set; }
        public byte[] ZTOMBSTONE2 { get; set; }
        public byte[] ZTOMBSTONE3 { get; set; }
        public byte[] ZTOMBSTONE4 { get; set; }

    }

    /// <summary>
    /// ATRANSACTION and ATRANSACTIONSTRING match the voice memo classes column for column but are
    /// distinct types. ZTIMESTAMP is double? as there.
    /// </summary>
    public class ATRANSACTION
    {
        public ATRANSACTION()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZAUTHORTS { get; set; }
        public int? ZBUNDLEIDTS { get; set; }
        public int? ZCONTEXTNAMETS { get; set; }
        public int? ZPROCESSIDTS { get; set; }
        public double? ZTIMESTAMP { get; set; }
        public string ZAUTHOR { get; set; }
        public string ZBUNDLEID { get; set; }
        public string ZCONTEXTNAME { get; set; }
        public string ZPROCESSID { get; set; }
        public byte[] ZQUERYGEN { get; set; }

    }

    public class ATRANSACTIONSTRING
    {
        public ATRANSACTIONSTRING()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public string ZNAME { get; set; }

    }

    public class ZREMCDACCOUNTLISTDATA
    {
        public ZREMCDACCOUNTLISTDATA()
        {
        }

        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// ZACCOUNTID and ZORDEREDIDENTIFIERMAP are kept as raw bytes; nothing here decodes them.
        /// </summary>
        public byte[] ZACCOUNTID { get; set; }
        public byte[] ZORDEREDIDENTIFIERMAP { get; set; }

    }
}
