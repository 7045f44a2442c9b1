/*
 * Search-index transaction row pairing an identifier string with a nullable ZLASTTRANSACTIONID
 * number.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class ZICSEARCHINDEXTRANSACTION
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZLASTTRANSACTIONID { get; set; }
        public string ZIDENTIFIER { get; set; }
    }
}
