/*
 * Pairs a non-nullable multivalue_id with a string value.
 */
namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABPhoneLastFour
    {
        public long multivalue_id { get; set; }
        public string value { get; set; }
    }
}
