/*
 * A cloud-resource row that holds size, dimensions, availability markers and type as nullable
 * ints, two double dates, and path, fingerprint and type strings. Z_PK alone is non-nullable.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZCLOUDRESOURCE
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// ZFILESIZE is a 32-bit int?, capped at 2,147,483,647.
        /// </summary>
        public int? ZFILESIZE { get; set; }
        public int? ZHEIGHT { get; set; }
        /// <summary>
        /// These availability markers are int? rather than bool, so they keep whatever integer is
        /// stored, or null.
        /// </summary>
        public int? ZISAVAILABLE { get; set; }
        public int? ZISFLATTENED { get; set; }
        public int? ZISLOCALLYAVAILABLE { get; set; }
        public int? ZTYPE { get; set; }
        public int? ZWIDTH { get; set; }
        public int? ZASSETATTRIBUTES { get; set; }
        public int? ZCLOUDMASTER { get; set; }
        public double? ZLASTONDEMANDDOWNLOADDATE { get; set; }
        public double? ZPRUNEDAT { get; set; }
        public string ZASSETUUID { get; set; }
        public string ZFILEPATH { get; set; }
        public string ZFINGERPRINT { get; set; }
        public string ZUNIFORMTYPEIDENTIFIER { get; set; }
    }
}
