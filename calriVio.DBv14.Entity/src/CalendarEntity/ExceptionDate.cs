/*
 * Stores one double? date for each owner_id with a long? sync_order, keyed by ROWID.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class ExceptionDate
    {   
        public Int64 ROWID { get; set; }
        public System.Nullable<long> owner_id { get; set; }
        public System.Nullable<Double> date { get; set; }
        public System.Nullable<long> sync_order { get; set; }
    }
}
