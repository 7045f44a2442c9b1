/*
 * Carries display name, address, first name and last name strings with no key property;
 * ShareeChanges repeats the same four fields.
 */
namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class Identity
    {
        public string display_name { get; set; }
        public string address { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
    }
}
