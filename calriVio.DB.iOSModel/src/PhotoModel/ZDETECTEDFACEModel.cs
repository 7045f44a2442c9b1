/*
 * Holds one detected-face row: integer codes for traits and states, nullable doubles for position,
 * pose and quality, and numeric links to the asset, crop, group, print and person rows. All
 * members are plain auto-properties with no checks or conversions. Every value arrives exactly as
 * read, and every nullable one can be null.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZDETECTEDFACEModel
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        /// <summary>
        /// Trait columns such as this one hold integer codes. The class does not map them to names,
        /// so any meaning must be applied by the caller.
        /// </summary>
        public long? ZAGETYPE { get; set; }

        public long? ZASSETVISIBLE { get; set; }

        public long? ZBALDTYPE { get; set; }

        public long? ZCLOUDLOCALSTATE { get; set; }

        public long? ZCLOUDNAMESOURCE { get; set; }

        public long? ZCLUSTERSEQUENCENUMBER { get; set; }

        public long? ZCONFIRMEDFACECROPGENERATIONSTATE { get; set; }

        public long? ZEYEMAKEUPTYPE { get; set; }

        public long? ZEYESSTATE { get; set; }

        public long? ZFACEALGORITHMVERSION { get; set; }

        public long? ZFACIALHAIRTYPE { get; set; }

        public long? ZGENDERTYPE { get; set; }

        public long? ZGLASSESTYPE { get; set; }

        public long? ZHAIRCOLORTYPE { get; set; }

        public long? ZHASSMILE { get; set; }

        public long? ZHIDDEN { get; set; }

        public long? ZISINTRASH { get; set; }

        public long? ZISLEFTEYECLOSED { get; set; }

        public long? ZISRIGHTEYECLOSED { get; set; }

        public long? ZLIPMAKEUPTYPE { get; set; }

        public long? ZMANUAL { get; set; }

        public long? ZNAMESOURCE { get; set; }

        public long? ZQUALITYMEASURE { get; set; }

        public long? ZSMILETYPE { get; set; }

        /// <summary>
        /// Source width and height are whole numbers, while the center, eye and mouth positions
        /// below are doubles. Nothing here converts one into the other's scale.
        /// </summary>
        public long? ZSOURCEHEIGHT { get; set; }

        public long? ZSOURCEWIDTH { get; set; }

        public long? ZTRAININGTYPE { get; set; }

        public long? ZVIPMODELTYPE { get; set; }

        public long? ZASSET { get; set; }

        public long? ZFACECROP { get; set; }

        public long? ZFACEGROUP { get; set; }

        public long? ZFACEGROUPBEINGKEYFACE { get; set; }

        /// <summary>
        /// This link points the opposite way from ZDETECTEDFACEPRINTModel.ZFACE. The two are set
        /// independently, and nothing keeps them in agreement.
        /// </summary>
        public long? ZFACEPRINT { get; set; }

        public long? ZPERSON { get; set; }

        public long? ZPERSONBEINGKEYFACE { get; set; }

        public Double? ZADJUSTMENTVERSION { get; set; }

        public Double? ZBLURSCORE { get; set; }

        public Double? ZCENTERX { get; set; }

        public Double? ZCENTERY { get; set; }

        public Double? ZLEFTEYEX { get; set; }

        public Double? ZLEFTEYEY { get; set; }

        public Double? ZMOUTHX { get; set; }

        public Double? ZMOUTHY { get; set; }

        public Double? ZPOSEYAW { get; set; }

        public Double? ZQUALITY { get; set; }

        public Double? ZRIGHTEYEX { get; set; }

        public Double? ZRIGHTEYEY { get; set; }

        public Double? ZROLL { get; set; }

        public Double? ZSIZE { get; set; }

        public Double? ZYAW { get; set; }

        public string ZGROUPINGIDENTIFIER { get; set; }

        public string ZMASTERIDENTIFIER { get; set; }

        public string ZUUID { get; set; }
    }
}
