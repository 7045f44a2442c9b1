/*
 * Holds a Sharee row: a required ROWID, nullable owner and identity ids, status and access_level
 * as integers, and external_rep as raw bytes.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class Sharee
    {
        public Int64 ROWID { get; set; }
        public Nullable<Int64> owner_id { get; set; }
        public string external_id { get; set; }
        public byte[] external_rep { get; set; }
        public string UUID { get; set; }
        public Nullable<Int64> identity_id { get; set; }
        public Nullable<Int64> status { get; set; }
        public Nullable<Int64> access_level { get; set; }
    }
}
