/*
 * Holds one call row in a namespace separate from ZCALLRECORD. ROWID is required; date, duration,
 * flags and answered are nullable Int64 values stored as given. Both address and originalAddress
 * are kept as strings, and face_time_data stays raw bytes.
 */
using System;
namespace calriVio.DBv9.Entity.CallHistoryEntity.Low
{
    public class call
    {
        public Int64 ROWID { get; set; } 
        public string address { get; set; }
        public Nullable<Int64> date { get; set; }
        public Nullable<Int64> duration { get; set; }
        public Nullable<Int64> flags { get; set; }
        public Nullable<Int64> id { get; set; } 
        public string name { get; set; } 
        public string country_code { get; set; } 
        public string network_code { get; set; } 
        public Nullable<Int64> read { get; set; } 
        public Nullable<Int64> assisted { get; set; } 
        public Byte[] face_time_data { get; set; } 
        public string originalAddress { get; set; }
        public Nullable<Int64> answered { get; set; }
    }
}
