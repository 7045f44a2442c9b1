using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// Resource  ZRESOURCECHANGE
    /// </summary>
    public class ResourceChangeModel
    {
        /// <summary>
        /// Resource.ZRESOURCECHANGE.Z_PK
        /// </summary>
        public Int64 ROWID { get; set; }
        /// <summary>
        /// Resource.ZRESOURCECHANGE.ZNOTIFICATION
        /// </summary>
        public Int64? notification_id { get; set; }
        /// <summary>
        /// Resource.ZRESOURCECHANGE.ZCALENDAR
        /// </summary>
        public Int64? calendar_id { get; set; }
        /// <summary>
        /// Resource.ZRESOURCECHANGE.ZCALENDARITEM
        /// </summary>
        public Int64? calendar_item_id { get; set; }
        /// <summary>
        /// Resource.ZRESOURCECHANGE.ZIDENTITY
        /// </summary>
        public Int64? identity_id { get; set; }
        /// <summary>
        /// Resource.ZRESOURCECHANGE.ZCHANGETYPE
        /// </summary>
        public Int64? change_type { get; set; }
        /// <summary>
        /// Resource.ZRESOURCECHANGE.ZTIMESTAMP
        /// </summary>
        public Double? timestamp { get; set; }
        /// <summary>
        /// Resource.ZRESOURCECHANGE.ZCHANGEDPROPERTES
        /// </summary>
        public Int64? changed_properties { get; set; }
        /// <summary>
        /// Resource.ZRESOURCECHANGE.ZCREATECOUNT
        /// </summary>
        public Int64? create_count { get; set; }
        /// <summary>
        /// Resource.ZRESOURCECHANGE.ZUPDATECOUNT
        /// </summary>
        public Int64? update_count { get; set; }
        /// <summary>
        /// Resource.ZRESOURCECHANGE.ZDELETECOUNT
        /// </summary>
        public Int64? delete_count { get; set; }
        /// <summary>
        /// Resource.ZRESOURCECHANGE.ZDELETEDSUMMARY
        /// </summary>
        public String deleted_summary { get; set; }
        /// <summary>
        /// Resource.ZRESOURCECHANGE.ZDELETEDSTARTDATE
        /// </summary>
        public Double? deleted_start_date { get; set; }
        /// <summary>
        /// Resource.ZRESOURCECHANGE.ZALERTED
        /// </summary>
        public Int64? alerted { get; set; }
        /// <summary>
        /// Resource.ZRESOURCECHANGE.ZPUBLICSTATUS
        /// </summary>
        public Int64? public_status { get; set; }
    }
}
