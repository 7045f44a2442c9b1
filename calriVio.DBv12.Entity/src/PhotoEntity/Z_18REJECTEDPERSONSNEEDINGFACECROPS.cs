/*
 * Two required long keys form each row, and there is no separate primary key property.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_18REJECTEDPERSONSNEEDINGFACECROPS
    {
        public long Z_18REJECTEDFACESNEEDINGFACECROPS { get; set; }
        public long Z_42REJECTEDPERSONSNEEDINGFACECROPS { get; set; }
    }
}
