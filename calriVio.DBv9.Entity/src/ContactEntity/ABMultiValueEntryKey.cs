/*
 * Holds only a key's string value; the class has no id property.
 */
namespace calriVio.DBv9.Entity.ContactEntity
{
    public class ABMultiValueEntryKey
    {
        public string value { get; set; }
    }
}
