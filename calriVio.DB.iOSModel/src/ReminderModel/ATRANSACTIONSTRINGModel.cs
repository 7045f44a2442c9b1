/*
 * Has the same fields as the voice memo version, with int keys instead of long.
 */
namespace calriVio.DB.iOSModel.ReminderModel
{
    public class ATRANSACTIONSTRINGModel
    {
        public int  Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public string ZNAME { get; set; }
    }
}
