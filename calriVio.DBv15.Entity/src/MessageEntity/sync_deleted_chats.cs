/*
 * Same shape as the other sync_deleted records, with an added nullable int timestamp.
 */
namespace calriVio.DBv15.Entity.MessageEntity {
    public class sync_deleted_chats {
        public int ROWID {get;set;}
        public string guid {get;set;}
        public string recordID {get;set;}
        public int? timestamp {get;set;}
    }
}
