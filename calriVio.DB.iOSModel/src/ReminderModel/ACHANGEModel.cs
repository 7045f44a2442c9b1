/*
 * Has the same shape as the voice memo ACHANGEModel but uses int in place of long and adds
 * ZTOMBSTONE4. Copying a long into these fields needs an explicit cast.
 */
namespace calriVio.DB.iOSModel.ReminderModel
{
    public class ACHANGEModel
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZCHANGETYPE { get; set; }
        public int? ZENTITY { get; set; }
        public int? ZENTITYPK { get; set; }
        public int? ZTRANSACTIONID { get; set; }
        public byte[] ZCOLUMNS { get; set; }
        public byte[] ZTOMBSTONE0 { get; set; }
        public byte[] ZTOMBSTONE1 { get; set; }
        public byte[] ZTOMBSTONE2 { get; set; }
        public byte[] ZTOMBSTONE3 { get; set; }
        public byte[] ZTOMBSTONE4 { get; set; }
    }
}
