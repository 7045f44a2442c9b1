/*
 * One row of Z_PRIMARYKEY of the older iOS 10 notes store (notes.sqlite): the last key given out
 * per entity.
 */
namespace calriVio.DBv10.Entity.NoteEntity.Low
{
    public class Z_PRIMARYKEY
    {
        public long Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public long? Z_SUPER { get; set; }
        public long? Z_MAX { get; set; }
    }
}
