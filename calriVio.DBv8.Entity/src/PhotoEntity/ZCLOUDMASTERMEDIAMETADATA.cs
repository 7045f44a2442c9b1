/*
 * A metadata row that links a nullable ZCLOUDMASTER integer to a ZDATA byte array kept undecoded.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZCLOUDMASTERMEDIAMETADATA
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZCLOUDMASTER { get; set; }
        public byte[] ZDATA { get; set; }
    }
}
