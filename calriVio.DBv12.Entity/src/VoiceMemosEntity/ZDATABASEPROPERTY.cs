/*
 * Row type for ZDATABASEPROPERTY, holding one string key and one string value per row, mapped by
 * name through SqlSugar.
 */
namespace calriVio.DBv12.Entity.VoiceMemosEntity
{
    public class ZDATABASEPROPERTY
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZKEY { get; set; }
        public string ZVALUE { get; set; }
    }
}
