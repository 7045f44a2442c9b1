/*
 * Holds one call-database properties row; Z_PK is a required int and the rest are nullable. The
 * five ZTIMER_* values are single-precision floats, so digits beyond about seven significant
 * figures are rounded.
 */
using System;

namespace calriVio.DBv9.Entity.CallHistoryEntity.New
{
    public class ZCALLDBPROPERTIES
    {
        public int Z_PK { get; set; }
        public Nullable<int> Z_ENT { get; set; }
        public Nullable<int> Z_OPT { get; set; }
        public Nullable<float> ZTIMER_ALL { get; set; }
        public Nullable<float> ZTIMER_INCOMING { get; set; }
        public Nullable<float> ZTIMER_LAST { get; set; }
        public Nullable<float> ZTIMER_LIFETIME { get; set; }
        public Nullable<float> ZTIMER_OUTGOING { get; set; }
    }
}
