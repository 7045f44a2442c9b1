/*
 * A feed-entry row holding integer priority and type numbers, a double-precision ZENTRYDATE and
 * three GUID strings. All of these are nullable, and only Z_PK is required.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZCLOUDFEEDENTRY
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZENTRYPRIORITYNUMBER { get; set; }
        public int? ZENTRYTYPENUMBER { get; set; }
        public double? ZENTRYDATE { get; set; }
        public string ZENTRYALBUMGUID { get; set; }
        public string ZENTRYINVITATIONRECORDGUID { get; set; }
        public string ZENTRYCLOUDASSETGUID { get; set; }
    }
}
