/*
 * Holds one key-value row. ZKEY names the entry, and separate nullable columns hold bool, integer,
 * date, double, string and raw values, with ZTYPE stored as a number. Nothing here ties ZTYPE to
 * which column is filled, so several or none may hold values.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZGLOBALKEYVALUEModel
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public long? ZBOOLVALUE { get; set; }

        public long? ZINTEGERVALUE { get; set; }

        public long? ZTYPE { get; set; }

        public Double? ZDATEVALUE { get; set; }

        public Double? ZDOUBLEVALUE { get; set; }

        public string ZKEY { get; set; }

        public string ZSTRINGVALUE { get; set; }

        public byte[] ZANYVALUE { get; set; }
    }
}
