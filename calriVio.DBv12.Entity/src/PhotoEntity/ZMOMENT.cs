/*
 * Maps one moment row for reading through SqlSugar, with each property bound to the column of the
 * same name. Z_PK is the only required value. Counts, flags, dates and coordinates are nullable,
 * so stored NULLs come back as null.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZMOMENT
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCACHEDCOUNT { get; set; }
        public long? ZCACHEDPHOTOSCOUNT { get; set; }
        public long? ZCACHEDVIDEOSCOUNT { get; set; }
        public long? ZGENERATIONTYPE { get; set; }
        public long? ZREVERSELOCATIONDATACONTAINSLOCATION { get; set; }
        public long? ZREVERSELOCATIONDATAISVALID { get; set; }
        public long? ZTRASHEDSTATE { get; set; }
        public long? ZUSEDLOCATIONSOFINTEREST { get; set; }
        public long? ZHIGHLIGHT { get; set; }
        public long? ZMEGAMOMENTLIST { get; set; }
        public long? ZYEARMOMENTLIST { get; set; }
        public long? Z_FOK_MEGAMOMENTLIST { get; set; }
        public long? Z_FOK_YEARMOMENTLIST { get; set; }
        /// <summary>
        /// Latitude and longitude arrive as nullable doubles, so null marks a moment with no stored
        /// position, which is distinct from a real coordinate of 0,0.
        /// </summary>
        public double? ZAPPROXIMATELATITUDE { get; set; }
        public double? ZAPPROXIMATELONGITUDE { get; set; }
        public double? ZENDDATE { get; set; }
        public double? ZMODIFICATIONDATE { get; set; }
        public double? ZREPRESENTATIVEDATE { get; set; }
        public double? ZSTARTDATE { get; set; }
        public string ZTITLE { get; set; }
        public string ZTITLE2 { get; set; }
        public string ZTITLE3 { get; set; }
        public string ZUUID { get; set; }
        /// <summary>
        /// ZREVERSELOCATIONDATA is an opaque blob, and its format is not parsed here.
        /// </summary>
        public byte[] ZREVERSELOCATIONDATA { get; set; }
    }
}
