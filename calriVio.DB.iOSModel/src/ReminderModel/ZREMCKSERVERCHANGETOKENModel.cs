/*
 * Holds one reminders table row: a non-nullable int key, nullable int columns that read null when
 * empty, two text columns, and ZSERVERCHANGETOKENDATA as raw, undecoded bytes.
 */
namespace calriVio.DB.iOSModel.ReminderModel
{
    public class ZREMCKSERVERCHANGETOKENModel
    {
        //主键
        public int Z_PK { get; set; }
        //ENT信息
        public int? Z_ENT { get; set; }
        //OPT信息
        public int? Z_OPT { get; set; }
        //数据库范围
        public int? ZDATABASESCOPE { get; set; }
        //账户
        public int? ZACCOUNT { get; set; }
        //所有者名
        public string ZOWNERNAME { get; set; }
        //zone名
        public string ZZONENAME { get; set; }
        //服务器变更令牌数据
        public byte[] ZSERVERCHANGETOKENDATA { get; set; }
    }
}
