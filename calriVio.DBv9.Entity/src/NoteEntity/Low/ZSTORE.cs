/*
 * Store row of the older layout with a name, an external identifier and a sync anchor. All columns
 * but Z_PK are nullable.
 */
namespace calriVio.DBv9.Entity.NoteEntity.Low
{
    public class ZSTORE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZACCOUNT { get; set; }
        public string ZEXTERNALIDENTIFIER { get; set; }
        public string ZNAME { get; set; }
        public string ZSYNCANCHOR { get; set; }
    }
}
