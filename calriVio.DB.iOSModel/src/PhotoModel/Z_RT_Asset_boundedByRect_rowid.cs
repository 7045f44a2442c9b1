/*
 * Holds one row mapping a long rowid to an untyped nodeno, which callers cast.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_RT_Asset_boundedByRect_rowid
    {
        public long rowid { get; set; }

        public object nodeno { get; set; }
    }
}
