/*
 * Join row with two non-nullable long keys and no Z_PK of its own.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_18CLUSTERREJECTEDPERSONS
    {
        public long Z_18CLUSTERREJECTEDFACES { get; set; }
        public long Z_42CLUSTERREJECTEDPERSONS { get; set; }
    }
}
