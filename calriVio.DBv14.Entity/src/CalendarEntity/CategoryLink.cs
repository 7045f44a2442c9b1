/*
 * Pairs an owner_id with a category_id in one row; both are nullable, and the row has its own
 * ROWID.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class CategoryLink
    {
        public Int64 ROWID { get; set; }
        public System.Nullable<long> owner_id { get; set; }
        public System.Nullable<long> category_id { get; set; }
    }
}
