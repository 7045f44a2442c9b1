/*
 * Maps one row of the library's migration-history table to a plain property bag, with Z_PK as the
 * only non-nullable member and every other column nullable, so missing values stay null rather
 * than becoming zero.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// ZOSVERSION and ZSTOREUUID stay as text and ZGLOBALKEYVALUES as an undecoded byte array;
    /// ZMIGRATIONDATE is a raw double with no date conversion.
    /// </summary>
    public class ZMIGRATIONHISTORYModel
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
        //     ZFORCEREBUILDREASON
        public long? ZFORCEREBUILDREASON { get; set; }
        //
        // Summary:
        //     ZINDEX
        public long? ZINDEX { get; set; }
        //
        // Summary:
        //     ZMIGRATIONTYPE
        public long? ZMIGRATIONTYPE { get; set; }
        //
        // Summary:
        //     ZMODELVERSION
        public long? ZMODELVERSION { get; set; }
        //
        // Summary:
        //     ZORIGIN
        public long? ZORIGIN { get; set; }
        //
        // Summary:
        //     ZSOURCEMODELVERSION
        public long? ZSOURCEMODELVERSION { get; set; }
        //
        // Summary:
        //     ZMIGRATIONDATE
        public double? ZMIGRATIONDATE { get; set; }
        //
        // Summary:
        //     ZOSVERSION
        public string ZOSVERSION { get; set; }
        //
        // Summary:
        //     ZSTOREUUID
        public string ZSTOREUUID { get; set; }
        //
        // Summary:
        //     ZGLOBALKEYVALUES
        public byte[] ZGLOBALKEYVALUES { get; set; }
    }
}
