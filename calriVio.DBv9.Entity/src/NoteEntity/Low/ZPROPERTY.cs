/*
 * Key-value row: a string key with its value kept as uninterpreted bytes.
 */
namespace calriVio.DBv9.Entity.NoteEntity.Low
{
    public class ZPROPERTY
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZPROPERTYKEY { get; set; }
        public byte[] ZPROPERTYVALUE { get; set; }
    }
}
