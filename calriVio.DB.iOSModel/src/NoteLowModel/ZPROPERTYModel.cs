/*
 * Holds one ZPROPERTY row: a text key paired with a raw byte-array value.
 */
namespace calriVio.DB.iOSModel.NoteLowModel
{
    public class ZPROPERTYModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZPROPERTYKEY { get; set; }
        public byte[] ZPROPERTYVALUE { get; set; }
    }
}
