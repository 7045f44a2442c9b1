/*
 * Maps rows of a required Z_PK with minimum and maximum latitude and longitude, which together
 * bound a rectangle. Each bound is a nullable double.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_RT_GenericAsset_boundedByRect
    {
        public long Z_PK { get; set; }
        public double? ZLATITUDE_MIN { get; set; }
        public double? ZLATITUDE_MAX { get; set; }
        public double? ZLONGITUDE_MIN { get; set; }
        public double? ZLONGITUDE_MAX { get; set; }
    }
}
