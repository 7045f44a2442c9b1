/*
 * Holds one key and value pair as strings, both null until assigned, with Z_PK defaulting to 0.
 */
namespace calriVio.DB.iOSModel.VoiceMemosModel
{
    public class ZDATABASEPROPERTYModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZKEY { get; set; }
        public string ZVALUE { get; set; }

    }
}
