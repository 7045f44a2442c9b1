/*
 * Holds one deferred face row: int? flags and versions, float? center and size values, and string
 * identifiers for the face, asset and person; only Z_PK is non-nullable.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZDEFERREDREBUILDFACE
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZCLOUDNAMESOURCE { get; set; }
        public int? ZCLUSTERREJECTED { get; set; }
        public int? ZFACEALGORITHMVERSION { get; set; }
        public int? ZHIDDEN { get; set; }
        public int? ZMANUAL { get; set; }
        public int? ZNAMESOURCE { get; set; }
        public int? ZREJECTED { get; set; }
        public int? ZREPRESENTATIVE { get; set; }
        /// <summary>
        /// ZCENTERX, ZCENTERY and ZSIZE carry no unit or range check here, so their scale is
        /// whatever the source stored.
        /// </summary>
        public float? ZCENTERX { get; set; }
        public float? ZCENTERY { get; set; }
        public float? ZSIZE { get; set; }
        public string ZASSETCLOUDGUID { get; set; }
        public string ZASSETUUID { get; set; }
        public string ZFACEUUID { get; set; }
        public string ZPERSONUUID { get; set; }
        public string ZUUID { get; set; }
    }
}
