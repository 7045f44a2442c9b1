/*
 * Row type for ZCLOUDFEEDENTRY: nullable priority and type numbers, an entry date double, and
 * three GUID strings for the album, invitation record and cloud asset.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZCLOUDFEEDENTRY
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZENTRYPRIORITYNUMBER { get; set; }
        public long? ZENTRYTYPENUMBER { get; set; }
        public double? ZENTRYDATE { get; set; }
        public string ZENTRYALBUMGUID { get; set; }
        public string ZENTRYINVITATIONRECORDGUID { get; set; }
        public string ZENTRYCLOUDASSETGUID { get; set; }
    }
}
