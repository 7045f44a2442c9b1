/*
 * Holds one shared comment row: int? flag columns, int? numbers named after feed entries and
 * assets, two double? dates left unconverted, and the comment text and type as strings.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZCLOUDSHAREDCOMMENT
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZISBATCHCOMMENT { get; set; }
        public int? ZISCAPTION { get; set; }
        public int? ZISDELETABLE { get; set; }
        public int? ZISLIKE { get; set; }
        public int? ZISMYCOMMENT { get; set; }
        public int? ZCLOUDFEEDCOMMENTENTRY { get; set; }
        public int? ZCLOUDFEEDLIKECOMMENTENTRY { get; set; }
        /// <summary>
        /// ZCOMMENTEDASSET and ZLIKEDASSET are separate int? columns; nothing here requires exactly
        /// one of them to be set, or ties either one to ZISLIKE.
        /// </summary>
        public int? ZCOMMENTEDASSET { get; set; }
        public int? ZLIKEDASSET { get; set; }
        public int? Z_FOK_CLOUDFEEDCOMMENTENTRY { get; set; }
        public int? Z_FOK_CLOUDFEEDLIKECOMMENTENTRY { get; set; }
        public double? ZCOMMENTCLIENTDATE { get; set; }
        public double? ZCOMMENTDATE { get; set; }
        public string ZCLOUDGUID { get; set; }
        public string ZCOMMENTTEXT { get; set; }
        public string ZCOMMENTTYPE { get; set; }
        public string ZCOMMENTERHASHEDPERSONID { get; set; }
    }
}
