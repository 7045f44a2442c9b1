/*
 * Row type for ZCLOUDSHAREDCOMMENT, mapped by name through SqlSugar. The ZIS-prefixed flags are
 * nullable longs. Each asset or feed-entry reference appears as a plain column alongside its Z30_
 * and Z_FOK_ variants, all nullable.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZCLOUDSHAREDCOMMENT
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZISBATCHCOMMENT { get; set; }
        public long? ZISCAPTION { get; set; }
        public long? ZISDELETABLE { get; set; }
        public long? ZISLIKE { get; set; }
        public long? ZISMYCOMMENT { get; set; }
        public long? ZCLOUDFEEDCOMMENTENTRY { get; set; }
        public long? ZCLOUDFEEDLIKECOMMENTENTRY { get; set; }
        public long? ZCOMMENTEDASSET { get; set; }
        public long? Z30_COMMENTEDASSET { get; set; }
        public long? ZLIKEDASSET { get; set; }
        public long? Z30_LIKEDASSET { get; set; }
        public long? Z_FOK_LIKEDASSET { get; set; }
        public long? Z_FOK_CLOUDFEEDCOMMENTENTRY { get; set; }
        public long? Z_FOK_COMMENTEDASSET { get; set; }
        public long? Z_FOK_CLOUDFEEDLIKECOMMENTENTRY { get; set; }
        /// <summary>
        /// The comment client date and the comment date are separate nullable doubles that this
        /// type neither compares nor converts.
        /// </summary>
        public double? ZCOMMENTCLIENTDATE { get; set; }
        public double? ZCOMMENTDATE { get; set; }
        public string ZCLOUDGUID { get; set; }
        /// <summary>
        /// The comment text, comment type and hashed person id are strings with no length or format
        /// check here.
        /// </summary>
        public string ZCOMMENTTEXT { get; set; }
        public string ZCOMMENTTYPE { get; set; }
        public string ZCOMMENTERHASHEDPERSONID { get; set; }
    }
}
