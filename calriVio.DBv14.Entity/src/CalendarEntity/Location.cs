/*
 * Describes a place by title, address, coordinates, radius and routing text, with an opaque
 * mapkit_handle blob and a ROWID key.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class Location
    {
        public Int64 ROWID { get; set; }
        public string title { get; set; }
        public string address { get; set; }
        public System.Nullable<double> latitude { get; set; }
        public System.Nullable<double> longitude { get; set; }
        public System.Nullable<long> reference_frame { get; set; }
        public string address_book_id { get; set; }
        public byte[] mapkit_handle { get; set; }
        public System.Nullable<double> radius { get; set; }
        public string routing { get; set; }
        public string derived_from { get; set; }
        /// <summary>
        /// There are five separate nullable owner columns, one each for the item, alarm, start, end
        /// and client slots, so a row may fill any subset of them.
        /// </summary>
        public System.Nullable<long> item_owner_id { get; set; }
        public System.Nullable<long> alarm_owner_id { get; set; }
        public System.Nullable<long> start_loc_owner_id { get; set; }
        public System.Nullable<long> end_loc_owner_id { get; set; }
        public System.Nullable<long> client_loc_owner_id { get; set; }
    }
}
