/*
 * Holds one row of camera, lens and media details for an asset. Settings are nullable numbers and
 * names are strings, all as plain properties with no conversion or unit handling.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZEXTENDEDATTRIBUTESModel
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public long? ZFLASHFIRED { get; set; }

        public long? ZISO { get; set; }

        public long? ZMETERINGMODE { get; set; }

        public long? ZSAMPLERATE { get; set; }

        public long? ZTRACKFORMAT { get; set; }

        public long? ZWHITEBALANCE { get; set; }

        public long? ZASSET { get; set; }

        public Double? ZAPERTURE { get; set; }

        public Double? ZBITRATE { get; set; }

        public Double? ZDURATION { get; set; }

        public Double? ZEXPOSUREBIAS { get; set; }

        public Double? ZFOCALLENGTH { get; set; }

        public Double? ZFPS { get; set; }

        /// <summary>
        /// Latitude and longitude are separate nullable doubles, so a row may hold one without the
        /// other. Callers placing a point should require both to have values.
        /// </summary>
        public Double? ZLATITUDE { get; set; }

        public Double? ZLONGITUDE { get; set; }

        public Double? ZSHUTTERSPEED { get; set; }

        public string ZCAMERAMAKE { get; set; }

        public string ZCAMERAMODEL { get; set; }

        public string ZCODEC { get; set; }

        public string ZLENSMODEL { get; set; }
    }
}
