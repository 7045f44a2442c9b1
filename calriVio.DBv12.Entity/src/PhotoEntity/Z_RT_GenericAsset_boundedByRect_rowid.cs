/*
 * Maps a required rowid to an object-typed nodeno, which callers must cast before use.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_RT_GenericAsset_boundedByRect_rowid
    {
        public long rowid { get; set; }
        public object nodeno { get; set; }
    }
}
