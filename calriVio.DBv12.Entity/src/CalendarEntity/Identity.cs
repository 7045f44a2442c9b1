/*
 * Carries an Identity row of four text columns, each null when the stored column is NULL.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class Identity
    {
        public string display_name { get; set; }
        public string address { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
    }
}
