/*
 * Holds one ExceptionDate row; with no attributes, SqlSugar matches class to table and property to
 * column by name, and only ROWID is non-nullable.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class ExceptionDate
    {
        public Int64 ROWID { get; set; }
        public Nullable<Int64> owner_id { get; set; }
        public Nullable<double> date { get; set; }
        public Nullable<Int64> sync_order { get; set; }
    }
}
