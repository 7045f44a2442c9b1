/*
 * Same shape as the previous join row: two required long keys, with the first property lowercased
 * so it does not clash with the class name.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_42MERGECANDIDATES
    {
        public long z_42MERGECANDIDATES { get; set; }
        public long REFLEXIVE { get; set; }
    }
}
