/*
 * Holds one row of the asset bounding-rectangle table: a required Z_PK and four nullable doubles
 * giving the minimum and maximum latitude and longitude.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// Nothing checks that a minimum is not above its maximum.
    /// </summary>
    public class Z_RT_Asset_boundedByRectModel
    {
        //
        // Summary:
        //     Z_PK
        public long Z_PK { get; set; }
        //
        // Summary:
        //     ZLATITUDE_MIN
        public double? ZLATITUDE_MIN { get; set; }
        //
        // Summary:
        //     ZLATITUDE_MAX
        public double? ZLATITUDE_MAX { get; set; }
        //
        // Summary:
        //     ZLONGITUDE_MIN
        public double? ZLONGITUDE_MIN { get; set; }
        //
        // Summary:
        //     ZLONGITUDE_MAX
        public double? ZLONGITUDE_MAX { get; set; }
    }
}
