/*
 * Holds one detected face row as settable properties with no behavior. Type and state columns are
 * int? codes, and the run that starts at ZASSET holds bare int? numbers named like related
 * records. The float? columns carry positions, angles and scores exactly as stored. Only Z_PK is
 * non-nullable, so a new instance reads 0 there and null elsewhere, and nothing here checks that
 * codes, coordinates or numbers agree.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZDETECTEDFACE
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// The int? codes are kept raw, with no enum applied, so any stored value passes through
        /// unchanged.
        /// </summary>
        public int? ZAGETYPE { get; set; }
        public int? ZASSETVISIBLE { get; set; }
        public int? ZBALDTYPE { get; set; }
        public int? ZCLOUDLOCALSTATE { get; set; }
        public int? ZCLOUDNAMESOURCE { get; set; }
        public int? ZCLUSTERSEQUENCENUMBER { get; set; }
        public int? ZCONFIRMEDFACECROPGENERATIONSTATE { get; set; }
        public int? ZDETECTIONTYPE { get; set; }
        public int? ZETHNICITYTYPE { get; set; }
        public int? ZEYEMAKEUPTYPE { get; set; }
        public int? ZEYESSTATE { get; set; }
        public int? ZFACEALGORITHMVERSION { get; set; }
        public int? ZFACEEXPRESSIONTYPE { get; set; }
        public int? ZFACIALHAIRTYPE { get; set; }
        public int? ZGAZETYPE { get; set; }
        public int? ZGENDERTYPE { get; set; }
        public int? ZGLASSESTYPE { get; set; }
        public int? ZHAIRCOLORTYPE { get; set; }
        public int? ZHAIRTYPE { get; set; }
        public int? ZHASFACEMASK { get; set; }
        public int? ZHASSMILE { get; set; }
        public int? ZHEADGEARTYPE { get; set; }
        public int? ZHIDDEN { get; set; }
        public int? ZISINTRASH { get; set; }
        public int? ZISLEFTEYECLOSED { get; set; }
        public int? ZISRIGHTEYECLOSED { get; set; }
        public int? ZLIPMAKEUPTYPE { get; set; }
        public int? ZMANUAL { get; set; }
        public int? ZNAMESOURCE { get; set; }
        public int? ZPOSETYPE { get; set; }
        public int? ZQUALITYMEASURE { get; set; }
        public int? ZSKINTONETYPE { get; set; }
        public int? ZSMILETYPE { get; set; }
        /// <summary>
        /// ZSOURCEHEIGHT and ZSOURCEWIDTH are int? values kept apart from the float? position
        /// fields, and nothing here scales positions by them.
        /// </summary>
        public int? ZSOURCEHEIGHT { get; set; }
        public int? ZSOURCEWIDTH { get; set; }
        public int? ZTRAININGTYPE { get; set; }
        public int? ZVIPMODELTYPE { get; set; }
        /// <summary>
        /// ZASSET through ZPERSONBEINGKEYFACE are plain numbers, so no related row is loaded with a
        /// face. ZFACEGROUP and ZFACEGROUPBEINGKEYFACE, and likewise ZPERSON and
        /// ZPERSONBEINGKEYFACE, are independent columns that nothing keeps consistent.
        /// </summary>
        public int? ZASSET { get; set; }
        public int? ZFACECROP { get; set; }
        public int? ZFACEGROUP { get; set; }
        public int? ZFACEGROUPBEINGKEYFACE { get; set; }
        public int? ZFACEPRINT { get; set; }
        public int? ZPERSON { get; set; }
        public int? ZPERSONBEINGKEYFACE { get; set; }
        public double? ZADJUSTMENTVERSION { get; set; }
        public float? ZBLURSCORE { get; set; }
        public float? ZBODYCENTERX { get; set; }
        public float? ZBODYCENTERY { get; set; }
        public float? ZBODYHEIGHT { get; set; }
        public float? ZBODYWIDTH { get; set; }
        /// <summary>
        /// Center, eye, mouth and gaze values are float? X and Y pairs stored as read; either half
        /// of a pair can be null on its own.
        /// </summary>
        public float? ZCENTERX { get; set; }
        public float? ZCENTERY { get; set; }
        public float? ZGAZECENTERX { get; set; }
        public float? ZGAZECENTERY { get; set; }
        public float? ZLEFTEYEX { get; set; }
        public float? ZLEFTEYEY { get; set; }
        public float? ZMOUTHX { get; set; }
        public float? ZMOUTHY { get; set; }
        public float? ZPOSEYAW { get; set; }
        public float? ZQUALITY { get; set; }
        public float? ZRIGHTEYEX { get; set; }
        public float? ZRIGHTEYEY { get; set; }
        public float? ZROLL { get; set; }
        public float? ZSIZE { get; set; }
        public float? ZYAW { get; set; }
        public string ZGROUPINGIDENTIFIER { get; set; }
        public string ZMASTERIDENTIFIER { get; set; }
        public string ZUUID { get; set; }
    }
}
