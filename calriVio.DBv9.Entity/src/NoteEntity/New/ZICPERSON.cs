/*
 * Person row of the newer layout with three nullable text columns and no other data.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class ZICPERSON
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZIDENTIFIER { get; set; }
        public string ZNAME { get; set; }
        public string ZPUBLICCLOUDKITRECORDNAME { get; set; }
    }
}
