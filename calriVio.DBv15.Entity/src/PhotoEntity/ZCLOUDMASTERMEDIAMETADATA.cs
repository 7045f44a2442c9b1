/*
 * Holds one row of opaque ZDATA bytes tagged with the int? numbers ZCLOUDMASTER and
 * ZADDITIONALASSETATTRIBUTES; nothing here parses the bytes.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZCLOUDMASTERMEDIAMETADATA
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZADDITIONALASSETATTRIBUTES { get; set; }
        public int? ZCLOUDMASTER { get; set; }
        public byte[] ZDATA { get; set; }
    }
}
