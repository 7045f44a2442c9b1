/*
 * Holds one reminders table row: a non-nullable int key, nullable int columns where null marks an
 * empty column, and two text columns, none of them checked.
 */
namespace calriVio.DB.iOSModel.ReminderModel
{
    public class ZREMCKSHAREDOBJECTOWNERNAMEModel
    {
        //主键
        public int Z_PK { get; set; }
        //ENT信息
        public int? Z_ENT { get; set; }
        //OPT信息
        public int? Z_OPT { get; set; }
        //账户
        public int? ZACCOUNT { get; set; }
        //标识
        public string ZOBJECTIDENTIFIER { get; set; }
        //所有者名
        public string ZOWNERNAME { get; set; }
    }
}
