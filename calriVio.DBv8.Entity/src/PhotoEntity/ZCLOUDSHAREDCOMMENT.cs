/*
 * A shared-comment row made up of nullable integer markers, a set of linking values, two double
 * dates and the comment's text strings. Z_PK is the only non-nullable member.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZCLOUDSHAREDCOMMENT
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        /// <summary>
        /// The five ZIS members are int? rather than bool, so their values are not limited to 0 and
        /// 1.
        /// </summary>
        public int? ZISBATCHCOMMENT { get; set; }
        public int? ZISCAPTION { get; set; }
        public int? ZISDELETABLE { get; set; }
        public int? ZISLIKE { get; set; }
        public int? ZISMYCOMMENT { get; set; }
        public int? ZCLOUDFEEDCOMMENTENTRY { get; set; }
        public int? ZCLOUDFEEDLIKECOMMENTENTRY { get; set; }
        /// <summary>
        /// Each asset link comes in a plain, a Z23_ and sometimes a Z_FOK_ form, and all of them
        /// are independent nullable ints.
        /// </summary>
        public int? ZCOMMENTEDASSET { get; set; }
        public int? Z23_COMMENTEDASSET { get; set; }
        public int? ZLIKEDASSET { get; set; }
        public int? Z23_LIKEDASSET { get; set; }
        public int? Z_FOK_LIKEDASSET { get; set; }
        public int? Z_FOK_CLOUDFEEDCOMMENTENTRY { get; set; }
        public int? Z_FOK_COMMENTEDASSET { get; set; }
        public int? Z_FOK_CLOUDFEEDLIKECOMMENTENTRY { get; set; }
        /// <summary>
        /// The client date and the comment date are separate double? values, and nothing here
        /// compares them.
        /// </summary>
        public double? ZCOMMENTCLIENTDATE { get; set; }
        public double? ZCOMMENTDATE { get; set; }
        public string ZCLOUDGUID { get; set; }
        public string ZCOMMENTTEXT { get; set; }
        public string ZCOMMENTTYPE { get; set; }
        public string ZCOMMENTERHASHEDPERSONID { get; set; }
    }
}
