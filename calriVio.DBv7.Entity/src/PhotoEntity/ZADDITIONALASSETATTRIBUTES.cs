/*
 * One row of the ZADDITIONALASSETATTRIBUTES table of the iOS 7 photo library, with the columns that
 * the v7 photo reader selects; each property is the column of the same name.
 */
using System;

namespace calriVio.DBv7.Entity.PhotoEntity
{
    public class ZADDITIONALASSETATTRIBUTES
    {
        public Int64 Z_PK { get; set; }
        public Int64? Z_ENT { get; set; }
        public Int64? Z_OPT { get; set; }
        public Int64? ZEMBEDDEDTHUMBNAILHEIGHT { get; set; }
        public Int64? ZEMBEDDEDTHUMBNAILLENGTH { get; set; }
        public Int64? ZEMBEDDEDTHUMBNAILOFFSET { get; set; }
        public Int64? ZEMBEDDEDTHUMBNAILWIDTH { get; set; }
        public int? ZEXTERNALUSAGEINTENT { get; set; }
        public long? ZHIGHDYNAMICRANGETYPE { get; set; }
        public Int64? ZORIGINALFILESIZE { get; set; }
        public Int64? ZORIGINALHEIGHT { get; set; }
        public Int64? ZORIGINALORIENTATION { get; set; }
        public Int64? ZORIGINALWIDTH { get; set; }
        public Int64? ZREVERSELOCATIONDATAISVALID { get; set; }
        public Int64? ZASSET { get; set; }
        public long? Z17_ASSET { get; set; }
        public double? ZDURATION { get; set; }
        public string ZCREATORBUNDLEID { get; set; }
        public string ZEDITORBUNDLEID { get; set; }
        public string ZEXIFTIMESTAMPSTRING { get; set; }
        public string ZORIGINALFILENAME { get; set; }
        public string ZORIGINALPATH { get; set; }
        public string ZPUBLICGLOBALUUID { get; set; }
    }
}
