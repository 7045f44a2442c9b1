/*
 * A moment row that holds cached counts, states and list links as nullable ints, three double
 * dates, three title strings and a UUID, plus two raw byte blobs. Z_PK is the only non-nullable
 * member.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZMOMENT
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// The cached counts are stored as given, and nothing here checks them against each other.
        /// </summary>
        public int? ZCACHEDCOUNT { get; set; }
        public int? ZCACHEDPHOTOSCOUNT { get; set; }
        public int? ZCACHEDVIDEOSCOUNT { get; set; }
        public int? ZGENERATIONTYPE { get; set; }
        public int? ZREVERSELOCATIONDATAISVALID { get; set; }
        public int? ZTRASHEDSTATE { get; set; }
        /// <summary>
        /// Each list link has a matching Z_FOK_ member, and the two are independent nullable ints.
        /// </summary>
        public int? ZMEGAMOMENTLIST { get; set; }
        public int? ZMOMENTLIBRARY { get; set; }
        public int? ZYEARMOMENTLIST { get; set; }
        public int? Z_FOK_MOMENTLIBRARY { get; set; }
        public int? Z_FOK_MEGAMOMENTLIST { get; set; }
        public int? Z_FOK_YEARMOMENTLIST { get; set; }
        /// <summary>
        /// The start, end and representative dates are double? values, and nothing here orders or
        /// validates them.
        /// </summary>
        public double? ZENDDATE { get; set; }
        public double? ZREPRESENTATIVEDATE { get; set; }
        public double? ZSTARTDATE { get; set; }
        public string ZTITLE { get; set; }
        public string ZTITLE2 { get; set; }
        public string ZTITLE3 { get; set; }
        public string ZUUID { get; set; }
        /// <summary>
        /// Both location blobs remain raw bytes that this class never decodes.
        /// </summary>
        public byte[] ZAPPROXIMATELOCATIONDATA { get; set; }
        public byte[] ZREVERSELOCATIONDATA { get; set; }
    }
}
