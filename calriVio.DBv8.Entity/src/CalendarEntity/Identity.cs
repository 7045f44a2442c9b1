/*
 * Groups four name and address strings with no key column; all default to null.
 */
namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class Identity
    {
        public string display_name { get; set; }
        public string address { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
    }
}
