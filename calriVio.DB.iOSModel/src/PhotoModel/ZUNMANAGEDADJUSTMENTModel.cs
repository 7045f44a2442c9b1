/*
 * Holds one unmanaged-adjustment row as plain properties: required Z_PK, nullable base-image
 * format, render types and ZASSETATTRIBUTES key, a nullable double timestamp, and six strings for
 * format, editor name, fingerprints and UUID.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// ZADJUSTMENTFORMATVERSION is a string, so ordering versions needs parsing; compared as text,
    /// "10" sorts before "9". The two fingerprint strings are stored but never compared by this
    /// class, and ZADJUSTMENTRENDERTYPES stays one raw number.
    /// </summary>
    public class ZUNMANAGEDADJUSTMENTModel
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
        //     ZADJUSTMENTBASEIMAGEFORMAT
        public long? ZADJUSTMENTBASEIMAGEFORMAT { get; set; }
        //
        // Summary:
        //     ZADJUSTMENTRENDERTYPES
        public long? ZADJUSTMENTRENDERTYPES { get; set; }
        //
        // Summary:
        //     ZASSETATTRIBUTES
        public long? ZASSETATTRIBUTES { get; set; }
        //
        // Summary:
        //     ZADJUSTMENTTIMESTAMP
        public double? ZADJUSTMENTTIMESTAMP { get; set; }
        //
        // Summary:
        //     ZADJUSTMENTFORMATIDENTIFIER
        public string ZADJUSTMENTFORMATIDENTIFIER { get; set; }
        //
        // Summary:
        //     ZADJUSTMENTFORMATVERSION
        public string ZADJUSTMENTFORMATVERSION { get; set; }
        //
        // Summary:
        //     ZEDITORLOCALIZEDNAME
        public string ZEDITORLOCALIZEDNAME { get; set; }
        //
        // Summary:
        //     ZOTHERADJUSTMENTSFINGERPRINT
        public string ZOTHERADJUSTMENTSFINGERPRINT { get; set; }
        //
        // Summary:
        //     ZSIMILARTOORIGINALADJUSTMENTSFINGERPRINT
        public string ZSIMILARTOORIGINALADJUSTMENTSFINGERPRINT { get; set; }
        //
        // Summary:
        //     ZUUID
        public string ZUUID { get; set; }
    }
}
