/*
 * Location row with latitude and longitude as nullable doubles, and the placemark kept as raw
 * bytes.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class ZICLOCATION
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZPLACEUPDATED { get; set; }
        public long? ZATTACHMENT { get; set; }
        public double? ZLATITUDE { get; set; }
        public double? ZLONGITUDE { get; set; }
        public byte[] ZPLACEMARK { get; set; }
    }
}
