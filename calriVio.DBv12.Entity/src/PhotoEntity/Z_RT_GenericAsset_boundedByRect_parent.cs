/*
 * Pairs a required nodeno with an object-typed parentnode that callers must cast.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_RT_GenericAsset_boundedByRect_parent
    {
        public long nodeno { get; set; }
        public object parentnode { get; set; }
    }
}
