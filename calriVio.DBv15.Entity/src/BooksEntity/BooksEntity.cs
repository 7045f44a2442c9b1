/*
 * Holds one plain class per books table. Each has a non-nullable long Z_PK, then nullable long?,
 * double?, string or byte[] fields, and an empty constructor last. Z_PK reads 0 on a new instance
 * while the rest read null. The classes share no state and need no call order.
 */
namespace calriVio.DBv15.Entity.BooksEntity
{
    //ZBCCLOUDSYNCVERSIONS
    public class ZBCCLOUDSYNCVERSIONS
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCLOUDVERSION { get; set; }
        public long? ZHISTORYTOKENOFFSET { get; set; }
        public long? ZLOCALVERSION { get; set; }
        public long? ZSYNCVERSION { get; set; }
        public string ZDATATYPE { get; set; }
        /// <summary>
        /// The setter stores the array reference without copying it.
        /// </summary>
        public byte[] ZRAWHISTORYTOKEN { get; set; }
        public ZBCCLOUDSYNCVERSIONS()
        { }
    }

    //ZBKCOLLECTION
    public class ZBKCOLLECTION
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZDELETEDFLAG { get; set; }
        public long? ZHIDDEN { get; set; }
        public long? ZPLACEHOLDER { get; set; }
        public long? ZSORTKEY { get; set; }
        public long? ZSORTMODE { get; set; }
        public long? ZVIEWMODE { get; set; }
        public double? ZLASTMODIFICATION { get; set; }
        public double? ZLOCALMODDATE { get; set; }
        public string ZCOLLECTIONID { get; set; }
        public string ZDETAILS { get; set; }
        public string ZTITLE { get; set; }
        public ZBKCOLLECTION()
        { }
    }

    //ZBKCOLLECTIONMEMBER
    public class ZBKCOLLECTIONMEMBER
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZSORTKEY { get; set; }
        public long? ZASSET { get; set; }
        /// <summary>
        /// ZASSET and ZCOLLECTION are plain long? numbers, not ZBKCOLLECTION objects, so the caller
        /// must match them to Z_PK values.
        /// </summary>
        public long? ZCOLLECTION { get; set; }
        public double? ZLOCALMODDATE { get; set; }
        public string ZASSETID { get; set; }
        public string ZTEMPORARYASSETID { get; set; }
        public ZBKCOLLECTIONMEMBER()
        { }

    }

    //ZBKJALISCOSTATUS
    public class ZBKJALISCOSTATUS
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        /// <summary>
        /// This field is long?, unlike the double? date fields of ZBKCOLLECTION, so it cannot hold
        /// a fractional value.
        /// </summary>
        public long? ZTIMEINTERVALSINCEREFERENCEDATE { get; set; }
        public string ZSTATUS { get; set; }
        public string ZSTOREID { get; set; }
        public ZBKJALISCOSTATUS() { }

    }
}
