/*
 * Two required long keys per row, neither mapped to a nullable type.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_30MEMORIESBEINGREPRESENTATIVEASSETS
    {
        public long Z_30REPRESENTATIVEASSETS { get; set; }
        public long Z_37MEMORIESBEINGREPRESENTATIVEASSETS { get; set; }
    }
}
