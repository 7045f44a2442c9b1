/*
 * Represents a Location row. ROWID is the only non-nullable column; the rest use Nullable<Int64>,
 * Nullable<double> (coordinates and radius), string or byte[], so a NULL column becomes null rather
 * than failing conversion.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class Location
    {
        public Int64 ROWID { get; set; }
        public string title { get; set; }
        public string address { get; set; }
        public Nullable<double> latitude { get; set; }
        public Nullable<double> longitude { get; set; }
        public Nullable<Int64> reference_frame { get; set; }
        public string address_book_id { get; set; }
        /// <summary>
        /// Raw blob bytes, kept exactly as read; nothing in this class parses them.
        /// </summary>
        public byte[] mapkit_handle { get; set; }
        public Nullable<double> radius { get; set; }
        public string routing { get; set; }
        public string derived_from { get; set; }
        public Nullable<Int64> item_owner_id { get; set; }
        public Nullable<Int64> alarm_owner_id { get; set; }
    }
}
