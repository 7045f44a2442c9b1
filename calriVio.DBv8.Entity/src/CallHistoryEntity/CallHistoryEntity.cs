/*
 * Holds rows from two call-log layouts. The call class stores dates and durations as ints. The
 * ZCALLRECORD family uses Z_PK, Z_ENT and Z_OPT columns beside double dates and float durations.
 * Each class only carries one row's columns, so converting dates, flags and codes is left to the
 * reader.
 */
using System;

namespace calriVio.DBv8.Entity.CallHistoryEntity
{
    public partial class call
    {
        public int ROWID {get;set;}

        public string address {get;set;}

        /// <summary>
        /// date and duration are Nullable&lt;int&gt; here, while ZCALLRECORD keeps ZDATE as double
        /// and ZDURATION as float, so code that merges both layouts has to convert between them.
        /// </summary>
        public Nullable<int> date {get;set;}

        public Nullable<int> duration {get;set;}

        public Nullable<int> flags {get;set;}

        public Nullable<int> id {get;set;}

        public string name {get;set;}

        public string country_code {get;set;}

        public string network_code {get;set;}

        public Nullable<int> read {get;set;}

        public Nullable<int> assisted {get;set;}

        /// <summary>
        /// A blob here, whereas ZFACE_TIME_DATA in ZCALLRECORD is a nullable int.
        /// </summary>
        public byte[] face_time_data {get;set;}

        public string originalAddress {get;set;}

        public Nullable<int> answered {get;set;}
    }

    public partial class ZCALLDBPROPERTIES
    {
        public int Z_PK {get;set;}

        public Nullable<int> Z_ENT {get;set;}

        public Nullable<int> Z_OPT {get;set;}

        /// <summary>
        /// The timer totals are Nullable&lt;float&gt;, which keeps only about seven significant
        /// decimal digits, so large totals come back rounded.
        /// </summary>
        public Nullable<float> ZTIMER_ALL {get;set;}

        public Nullable<float> ZTIMER_INCOMING {get;set;}

        public Nullable<float> ZTIMER_LAST {get;set;}

        public Nullable<float> ZTIMER_LIFETIME {get;set;}

        public Nullable<float> ZTIMER_OUTGOING {get;set;}
    }

    public partial class ZCALLRECORD
    {
        /// <summary>
        /// Z_PK is the required key. Every other column may be null.
        /// </summary>
        public int Z_PK {get;set;}

        public Nullable<int> Z_ENT {get;set;}

        public Nullable<int> Z_OPT {get;set;}

        public Nullable<int> ZANSWERED {get;set;}

        public Nullable<int> ZCALLTYPE {get;set;}

        public Nullable<int> ZDISCONNECTED_CAUSE {get;set;}

        public Nullable<int> ZFACE_TIME_DATA {get;set;}

        public Nullable<int> ZNUMBER_AVAILABILITY {get;set;}

        public Nullable<int> ZORIGINATED {get;set;}

        public Nullable<int> ZREAD {get;set;}

        public Nullable<double> ZDATE {get;set;}

        public Nullable<float> ZDURATION {get;set;}

        public string ZADDRESS {get;set;}

        public string ZDEVICE_ID {get;set;}

        public string ZISO_COUNTRY_CODE {get;set;}

        public string ZNAME {get;set;}

        public string ZUNIQUE_ID {get;set;}
    }

    public partial class Z_METADATA
    {
        public int Z_VERSION {get;set;}

        public string Z_UUID {get;set;}

        /// <summary>
        /// Raw blob, not decoded here, beside the required Z_VERSION and a string Z_UUID.
        /// </summary>
        public byte[] Z_PLIST {get;set;}
    }

    public partial class Z_PRIMARYKEY
    {
        /// <summary>
        /// Z_ENT is required, while Z_SUPER and Z_MAX may be null.
        /// </summary>
        public int Z_ENT {get;set;}

        public string Z_NAME {get;set;}

        public Nullable<int> Z_SUPER {get;set;}

        public Nullable<int> Z_MAX {get;set;}
    }

    public partial class _SqliteDatabaseProperties
    {
        public string key{get;set;}

        public string value{get;set;}
    }

}
