using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// ZRECURRENCERULE Recurrence
    /// </summary>
    public class RecurrenceModel
    {
        /// <summary>
        /// ZRECURRENCERULE.Z_PK
        /// </summary>
        public Int64 ROWID { get; set; }
        /// <summary>
        /// ZRECURRENCERULE.ZFREQUENCY
        /// </summary>
        public Int64? frequency { get; set; }
        /// <summary>
        /// ZRECURRENCERULE.ZINTERVAL
        /// </summary>
        public Int64? interval { get; set; }
        /// <summary>
        /// ZRECURRENCERULE.ZWEEKSTART
        /// </summary>
        public Int64? week_start { get; set; }
        /// <summary>
        /// ZRECURRENCERULE.ZCOUNT
        /// </summary>
        public Int64? count { get; set; }
        /// <summary>
        /// ZRECURRENCERULE.ZCACHEDENDDATE
        /// </summary>
        public Double? cached_end_date { get; set; }
        /// <summary>
        /// ZRECURRENCERULE.ZCACHEDENDDATETZ
        /// </summary>
        public String cached_end_date_tz { get; set; }
        /// <summary>
        /// ZRECURRENCERULE.ZENDDATE
        /// </summary>
        public Double? end_date { get; set; }
        /// <summary>
        /// ZRECURRENCERULE.ZSPECIFIER
        /// </summary>
        public String specifier { get; set;}
        /// <summary>
        /// ZRECURRENCERULE.ZBYMONTHMONTHS
        /// </summary>
        public Int64? by_month_months{ get; set; }
        /// <summary>
        /// ZRECURRENCERULE.ZOWNER
        /// </summary>
        public Int64? owner_id { get; set; }
        /// <summary>
        /// ZRECURRENCERULE.ZEXTERNALID
        /// </summary>
        public String external_id { get; set; }     
        /// <summary>
        /// ZRECURRENCERULE.ZEXTERNMODTAG
        /// </summary>
        public String external_mod_tag { get; set; }
        /// <summary>
        /// ZRECURRENCERULE.ZEXTERNALIDTAG
        /// </summary>
        public String external_id_tag { get; set; }
        /// <summary>
        /// ZRECURRENCERULE.ZEXTERNALREP
        /// </summary>
        public Byte[] external_rep { get; set; }
        /// <summary>
        /// ZRECURRENCERULE.ZUUID
        /// </summary>
        public String UUID { get; set; }
    }

    /// <summary>
    /// ZRECURRENCECHANGEITEM
    /// </summary>
    public class RecurrenceChangesModel
    {
        /// <summary>
        /// ZRECURRENCECHANGEITEM.ZRECORD
        /// </summary>
        public Int64? record { get; set; }
        /// <summary>
        /// ZRECURRENCECHANGEITEM.Z_ENT
        /// </summary>
        public Int64? type { get; set; }

        /// <summary>
        /// ZRECURRENCECHANGEITEM.ZSEQUENCENUMBER
        /// </summary>
        public Int64? sequence_number { get; set; }

        /// <summary>
        /// ZRECURRENCECHANGEITEM.ZEXTERNALID
        /// </summary>
        public String external_id { get; set; }

        /// <summary>
        /// ZRECURRENCECHANGEITEM.ZSTOREID
        /// </summary>
        public Int64? store_id { get; set; }

        /// <summary>
        /// ZRECURRENCECHANGEITEM.ZEVENTIDTOMB
        /// </summary>
        public Int64? event_id_tomb { get; set; }

        /// <summary>
        /// ZRECURRENCECHANGEITEM.ZCALENDAR
        /// </summary>
        public Int64? calendar_id { get; set; }
        /// <summary>
        /// ZRECURRENCECHANGEITEM.ZENDDATETOMB
        /// </summary>
        public Double? end_date_tomb { get; set; }

        /// <summary>
        /// ZRECURRENCECHANGEITEM.ZUUID
        /// </summary>
        public String UUID { get; set; }
    }
}
