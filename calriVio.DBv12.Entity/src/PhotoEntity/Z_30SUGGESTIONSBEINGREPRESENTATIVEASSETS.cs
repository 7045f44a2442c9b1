/*
 * Join row of two required keys. The property name Z_30REPRESENTATIVEASSETS1 must match its column
 * exactly.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_30SUGGESTIONSBEINGREPRESENTATIVEASSETS
    {
        public long Z_30REPRESENTATIVEASSETS1 { get; set; }
        public long Z_50SUGGESTIONSBEINGREPRESENTATIVEASSETS { get; set; }
    }
}
