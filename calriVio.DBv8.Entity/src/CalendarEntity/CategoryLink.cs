/*
 * Pairs an owner_id with a category_id under its own ROWID; both links are nullable.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class CategoryLink
    {
        public int ROWID { get; set; }
        public Nullable<int> owner_id { get; set; }
        public Nullable<int> category_id { get; set; }
    }
}
