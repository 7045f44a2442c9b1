/*
 * Holds only a label's string value; the class has no id property.
 */
namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABMultiValueLabel
    {
        public string value { get; set; }
    }
}
