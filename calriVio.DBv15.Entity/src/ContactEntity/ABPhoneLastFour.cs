/*
 * value is a string, so leading zeros such as "0042" survive; multivalue_id is non-nullable.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABPhoneLastFour {
        public int multivalue_id {get;set;}
        public string value {get;set;}
    }
}
