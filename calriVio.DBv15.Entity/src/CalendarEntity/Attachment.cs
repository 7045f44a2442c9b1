/*
 * Attachment row keyed by ROWID. It holds a data blob alongside url and local_url strings.
 * file_size is an int? that nothing here compares with the length of data, and is_binary is a
 * nullable int, not a bool.
 */
namespace calriVio.DBv15.Entity.CalendarEntity {
    public class Attachment {
        public int ROWID {get;set;}
        public int? owner_id {get;set;}
        public string external_id {get;set;}
        public string external_mod_tag {get;set;}
        public byte[] external_rep {get;set;}
        public string url {get;set;}
        public string UUID {get;set;}
        public byte[] data {get;set;}
        public string format {get;set;}
        public int? is_binary {get;set;}
        public string filename {get;set;}
        public string local_url {get;set;}
        public int? file_size {get;set;}
    }
}
