/*
 * Holds one scene-classification row: the required Z_PK, a nullable scene identifier and
 * asset-attributes key, a nullable double confidence and a bounding box packed into one nullable
 * long.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// ZCONFIDENCE has no range check, and ZPACKEDBOUNDINGBOXRECT is never unpacked here.
    /// </summary>
    public class ZSCENECLASSIFICATIONModel
    {
        //
        // Summary:
        //     Z_PK
        public long Z_PK { get; set; }
        //
        // Summary:
        //     Z_ENT
        public long? Z_ENT { get; set; }
        //
        // Summary:
        //     Z_OPT
        public long? Z_OPT { get; set; }
        //
        // Summary:
        //     ZSCENEIDENTIFIER
        public long? ZSCENEIDENTIFIER { get; set; }
        //
        // Summary:
        //     ZASSETATTRIBUTES
        public long? ZASSETATTRIBUTES { get; set; }
        //
        // Summary:
        //     ZCONFIDENCE
        public double? ZCONFIDENCE { get; set; }
        //
        // Summary:
        //     ZPACKEDBOUNDINGBOXRECT
        public long? ZPACKEDBOUNDINGBOXRECT { get; set; }
    }
}
