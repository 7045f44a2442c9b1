/*
 * Node rows hold a required nodeno and a data value typed as object, so callers must cast it.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_RT_GenericAsset_boundedByRect_node
    {
        public long nodeno { get; set; }
        public object data { get; set; }
    }
}
