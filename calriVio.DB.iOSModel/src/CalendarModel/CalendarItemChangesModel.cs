using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    ///  ZCALCHANGEITEM
    /// </summary>
    public class CalendarItemChangesModel
    {
        /// <summary>
        /// ZCALCHANGEITEM.ZRECORD
        /// </summary>
        public Int64? record { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.Z_ENT
        /// </summary>
        public Int64? type { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZSEQUENCENUMBER
        /// </summary>
        public Int64? sequence_number { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZSUMMARY
        /// </summary>
        public Int64? summary { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZLOCATIONID
        /// </summary>
        public Int64? location_id { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZDESCRIPTION
        /// </summary>
        public Int64? description { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZSTARTDATE
        /// </summary>
        public Int64? start_date { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZSTARTTZ
        /// </summary>
        public Int64? start_tz { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZENDDATE
        /// </summary>
        public Int64? end_date { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZENDTZ
        /// </summary>
        public Int64? end_tz { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZALLDAY
        /// </summary>
        public Int64? all_day { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZCALENDAR
        /// </summary>
        public Int64? calendar_id { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZEXTERNALID
        /// </summary>
        public string external_id { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZUNIQUEIDENTIFIER
        /// </summary>
        public string unique_identifier { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZUUID
        /// </summary>
        public string UUID { get; set; }
        /// <summary>
        ///  ZCALCHANGEITEM.Z_ENT
        /// </summary>
        public Int64? entity_type { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZRECURRENCESET
        /// </summary>
        public string recurrence_set { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZSTOREID
        /// </summary>
        public Int64? store_id { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZHASDIRTYINSTANCEATTRIBUTES
        /// </summary>
        public Int64? has_dirty_instance_attributes { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZOLDCALENDAR
        /// </summary>
        public Int64? old_calendar_id { get; set; }
        /// <summary>
        /// ZCALCHANGEITEM.ZOLDEXTERNALID
        /// </summary>
        public string old_external_id { get; set; }
    }
}
