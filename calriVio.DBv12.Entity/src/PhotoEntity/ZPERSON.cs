/*
 * Holds one person row as read by SqlSugar, with property names matching column names. Z_PK is the
 * only non-nullable value.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZPERSON
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCLOUDDELETESTATE { get; set; }
        public long? ZCLOUDLOCALSTATE { get; set; }
        public long? ZCLOUDVERIFIEDTYPE { get; set; }
        public long? ZFACECOUNT { get; set; }
        public long? ZINPERSONNAMINGMODEL { get; set; }
        public long? ZKEYFACEPICKSOURCE { get; set; }
        public long? ZMANUALORDER { get; set; }
        public long? ZTYPE { get; set; }
        public long? ZVERIFIEDTYPE { get; set; }
        /// <summary>
        /// ZASSOCIATEDFACEGROUP, ZKEYFACE and ZMERGETARGETPERSON are nullable numbers, so null
        /// means the row has no value there rather than a value of zero.
        /// </summary>
        public long? ZASSOCIATEDFACEGROUP { get; set; }
        public long? ZKEYFACE { get; set; }
        public long? ZMERGETARGETPERSON { get; set; }
        public string ZDISPLAYNAME { get; set; }
        public string ZFULLNAME { get; set; }
        public string ZPERSONUUID { get; set; }
        public string ZPERSONURI { get; set; }
        /// <summary>
        /// Dictionary bytes are kept raw and are not decoded here.
        /// </summary>
        public byte[] ZCONTACTMATCHINGDICTIONARY { get; set; }
    }
}
