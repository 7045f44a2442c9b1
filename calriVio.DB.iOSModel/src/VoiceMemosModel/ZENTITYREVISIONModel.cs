/*
 * Holds one revision row. ZRECORDING_ID and ZUNIQUEID are plain values, and nothing in the class
 * ties them to a ZRECORDINGModel instance.
 */
namespace calriVio.DB.iOSModel.VoiceMemosModel
{
    public class ZENTITYREVISIONModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZRECORDING_ID { get; set; }
        public long? ZREVISION_ID { get; set; }
        public long? ZREVISION_TYPE { get; set; }
        public string ZUNIQUEID { get; set; }

    }
}
