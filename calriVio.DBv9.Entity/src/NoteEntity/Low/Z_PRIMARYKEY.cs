/*
 * Same shape as the other Z_PRIMARYKEY classes. Only the namespace tells them apart, so code
 * importing several must qualify the name.
 */
namespace calriVio.DBv9.Entity.NoteEntity.Low
{
    public class Z_PRIMARYKEY
    {
        public long Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public long? Z_SUPER { get; set; }
        public long? Z_MAX { get; set; }
    }
}
