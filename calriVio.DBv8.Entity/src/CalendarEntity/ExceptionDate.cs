/*
 * Holds one exception date for an owner_id, with a nullable double date and a nullable sync_order.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class ExceptionDate
    {
        public int ROWID { get; set; }
        public Nullable<int> owner_id { get; set; }
        public Nullable<double> date { get; set; }
        public Nullable<int> sync_order { get; set; }
    }
}
