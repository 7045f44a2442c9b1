/*
 * A row of ZNOTE of the older iOS 10 notes store; the v10 reader only asks whether the table holds
 * any row.
 */
namespace calriVio.DBv10.Entity.NoteEntity.Low
{
    public class ZNOTE
    {
        public long Z_PK { get; set; }
    }
}
