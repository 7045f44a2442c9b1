/*
 * Holds one row of a name string together with its key and entity fields.
 */
namespace calriVio.DB.iOSModel.VoiceMemosModel
{
    public class ATRANSACTIONSTRINGModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZNAME { get; set; }
    }
}
