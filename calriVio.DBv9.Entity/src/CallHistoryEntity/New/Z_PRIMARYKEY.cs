/*
 * Holds one Z_ENT entry with its name and nullable Z_SUPER and Z_MAX values.
 */
using System;

namespace calriVio.DBv9.Entity.CallHistoryEntity.New
{
    public class Z_PRIMARYKEY
    {
        public long Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public Nullable<long> Z_SUPER { get; set; }
        public Nullable<long> Z_MAX { get; set; }
    }
}
