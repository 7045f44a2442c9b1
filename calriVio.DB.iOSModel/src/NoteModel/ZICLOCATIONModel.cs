/*
 * Holds one ZICLOCATION row: nullable latitude and longitude doubles, a ZATTACHMENT integer and
 * raw ZPLACEMARKDATA bytes, carried without parsing.
 */
namespace calriVio.DB.iOSModel.NoteModel
{
    public class ZICLOCATIONModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZPLACEUPDATED { get; set; }
        public long? ZATTACHMENT { get; set; }
        public double? ZLATITUDE { get; set; }
        public double? ZLONGITUDE { get; set; }
        public byte[] ZPLACEMARKDATA { get; set; }
    }
}
