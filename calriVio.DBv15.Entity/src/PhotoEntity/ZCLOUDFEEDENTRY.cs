/*
 * Holds one feed entry row with two int? numbers, a double? ZENTRYDATE left unconverted, and three
 * string columns ending in GUID that may be null and get no format check.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public  class ZCLOUDFEEDENTRY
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
