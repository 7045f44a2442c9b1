/*
 * Holds one location row, with strings for title, address and routing, nullable doubles for the
 * coordinates and radius and nullable ints for the rest.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class Location
    {
        public int ROWID { get; set; }
        public string title { get; set; }
        public string address { get; set; }
        public Nullable<double> latitude { get; set; }
        public Nullable<double> longitude { get; set; }
        public string address_book_id { get; set; }
        public Nullable<double> radius { get; set; }
        public string routing { get; set; }
        /// <summary>
        /// item_owner_id and alarm_owner_id are separate nullable columns, so a row may carry
        /// either, both or neither.
        /// </summary>
        public Nullable<int> item_owner_id { get; set; }
        public Nullable<int> alarm_owner_id { get; set; }
    }
}
