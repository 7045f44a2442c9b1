/*
 * Holds one call record. Z_PK is a required int and all other numbers are nullable; ZDATE is a
 * double and ZDURATION a float, so durations carry single precision, while ZADDRESS stays raw
 * bytes rather than text. Status columns such as ZANSWERED and ZORIGINATED are ints, not bools,
 * and no conversion or validation happens here.
 */
using System;

namespace calriVio.DBv9.Entity.CallHistoryEntity.New
{
    public class ZCALLRECORD
    {
        public int Z_PK { get; set; }
        public Nullable<int> Z_ENT { get; set; }
        public Nullable<int> Z_OPT { get; set; }
        public Nullable<int> ZANSWERED { get; set; }
        public Nullable<int> ZCALLTYPE { get; set; }
        public Nullable<int> ZDISCONNECTED_CAUSE { get; set; }
        public Nullable<int> ZFACE_TIME_DATA { get; set; }
        public Nullable<int> ZNUMBER_AVAILABILITY { get; set; }
        public Nullable<int> ZORIGINATED { get; set; }
        public Nullable<int> ZREAD { get; set; }
        public Nullable<double> ZDATE { get; set; }
        public Nullable<float> ZDURATION { get; set; }
        public string ZDEVICE_ID { get; set; }
        public string ZISO_COUNTRY_CODE { get; set; }
        public string ZLOCATION { get; set; }
        public string ZNAME { get; set; }
        public string ZUNIQUE_ID { get; set; }
        public byte[] ZADDRESS { get; set; }
    }
}
