/*
 * Holds one node row with a long nodeno and untyped data that callers must cast.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_RT_Asset_boundedByRect_nodeModel
    {
        public long nodeno { get; set; }

        public object data { get; set; }
    }
}
