/*
 * Per-entity row where only Z_ENT is required. The namespace alone separates it from its
 * same-named twins.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class Z_PRIMARYKEY
    {
        public long Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public long? Z_SUPER { get; set; }
        public long? Z_MAX { get; set; }
    }
}
