/*
 * Holds one folder row with numeric columns and two string fields. ZCOUNTOFRECORDINGS is stored as
 * given and is never computed here.
 */
namespace calriVio.DB.iOSModel.VoiceMemosModel
{
    public class ZFOLDERModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCOUNTOFRECORDINGS { get; set; }
        public long? ZRANK { get; set; }
        public long? ZTYPE { get; set; }
        public string ZENCRYPTEDNAME { get; set; }
        public string ZUUID { get; set; }
    }
}
