/*
 * Holds one row linking a long nodeno to a parentnode typed as object, so callers cast it.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_RT_Asset_boundedByRect_parentModel
    {
        public long nodeno { get; set; }

        public object parentnode { get; set; }
    }
}
