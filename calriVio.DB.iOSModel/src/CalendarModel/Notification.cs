using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// ZINBOXITEM Notification
    /// </summary>
    public class NotificationModel
    {
        /// <summary>
        /// ZINBOXITEM.Z_PK
        /// </summary>
        public Int64 ROWID { get; set; }
        /// <summary>
        /// ZINBOXITEM.Z_ENT
        /// </summary>
        public Int64? entity_type { get; set; }
        /// <summary>
        /// ZINBOXITEM.ZCALENDAR
        /// </summary>
        public Int64? calendar_id { get; set; }
        /// <summary>
        /// ZINBOXITEM.ZINVITEREPLYCALENDAR
        /// </summary>
        public Int64? invite_reply_calendar_id { get; set; }
        /// <summary>
        /// ZINBOXITEM.ZEXTERNALID
        /// </summary>
        public String external_id { get; set; }
        /// <summary>
        /// ZINBOXITEM.ZEXTERNALMODTAG
        /// </summary>
        public String external_mod_tag { get; set; }
        /// <summary>
        /// ZINBOXITEM.ZUUID
        /// </summary>
        public String UUID { get; set; }
        /// <summary>
        /// ZINBOXITEM.ZSUMMARY
        /// </summary>
        public String summary { get; set; }
        /// <summary>
        /// ZINBOXITEM.ZCREATIONDATE
        /// </summary>
        public Double? creation_date { get; set; }
        /// <summary>
        /// ZINBOXITEM.ZLASTMODIFIED
        /// </summary>
        public Double? last_modified { get; set; }
        /// <summary>
        /// ZINBOXITEM.ZSTATUS
        /// </summary>
        public Int64? status { get; set; }
        /// <summary>
        /// ZINBOXITEM.ZHOSTURL
        /// </summary>
        public String host_url { get; set; }
        /// <summary>
        /// ZINBOXITEM.ZINREPLYTO
        /// </summary>
        public String in_reply_to { get; set; }
        /// <summary>
        /// ZINBOXITEM.ZIDENTITY
        /// </summary>
        public Int64? identity_id { get; set; } 
        /// <summary>
        /// ZINBOXITEM.ZALERTED
        /// </summary>
        public Int64? alerted { get; set; }
    }

    /// <summary>
    /// ZINBOXITEMCHANGEITEM
    /// </summary>
    public class NotificationChangesModel
    {
        /// <summary>
        /// ZINBOXITEMCHANGEITEM.ZRECORD
        /// </summary>
        public Int64? record { get; set; }
        /// <summary>
        /// ZINBOXITEMCHANGEITEM.Z_ENT
        /// </summary>
        public Int64? type { get; set; }
        /// <summary>
        /// ZINBOXITEMCHANGEITEM.ZSEQUENCENUMBER
        /// </summary>
        public Int64? sequence_number { get; set; }
        /// <summary>
        /// ZINBOXITEMCHANGEITEM.ZENTITYTYPE
        /// </summary>
        public Int64? entity_type { get; set; }
        /// <summary>
        /// ZINBOXITEMCHANGEITEM.ZCALENDAR
        /// </summary>
        public Int64? calendar_id { get; set; }
        /// <summary>
        /// ZINBOXITEMCHANGEITEM.ZINVITEREPLYCALENDAR
        /// </summary>
        public Int64? invite_reply_calendar_id { get; set; }
        /// <summary>
        /// ZINBOXITEMCHANGEITEM.ZEXTERNALID
        /// </summary>
        public String external_id { get; set; }
        /// <summary>
        /// ZINBOXITEMCHANGEITEM.ZUUID
        /// </summary>
        public String UUID { get; set; }
        /// <summary>
        /// ZINBOXITEMCHANGEITEM.ZSTOREID
        /// </summary>
        public Int64? store_id { get; set; }
	}
}
