/*
 * Holds one ZNOTECHANGE row. The three ID-list columns are kept as raw byte arrays and are not
 * split into separate IDs here.
 */
namespace calriVio.DB.iOSModel.NoteLowModel
{
    public class ZNOTECHANGEModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCHANGETYPE { get; set; }
        public long? ZSTORE { get; set; }
        public byte[] ZNOTEINTEGERIDS { get; set; }
        public byte[] ZNOTESERVERIDS { get; set; }
        public byte[] ZNOTESERVERINTIDS { get; set; }
    }
}
