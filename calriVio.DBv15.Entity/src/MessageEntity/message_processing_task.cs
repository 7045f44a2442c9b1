/*
 * Row with a ROWID, a guid and a non-nullable task_flags that reads 0 until assigned.
 */
namespace calriVio.DBv15.Entity.MessageEntity {
    public class message_processing_task {
        public int ROWID {get;set;}
        public string guid {get;set;}
        public int task_flags {get;set;}
    }
}
