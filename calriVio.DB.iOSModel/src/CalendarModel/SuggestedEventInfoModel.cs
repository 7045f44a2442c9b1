using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// ZSUGGESTEDEVENTINFO
    /// </summary>
    public class SuggestedEventInfoModel
    {
        /// <summary>
        /// ZSUGGESTEDEVENTINFO.Z_PK
        /// </summary>
        public Int64 ROWID { get; set; }

        /// <summary>
        /// ZSUGGESTEDEVENTINFO.ZOWNER
        /// </summary>
        public Int64? owner_id { get; set; }

        /// <summary>
        /// ZSUGGESTEDEVENTINFO.ZOPAQUEKEY
        /// </summary>
        public string opaque_key { get; set; }

        /// <summary>
        /// ZSUGGESTEDEVENTINFO.ZUNIQUEKEY
        /// </summary>
        public string unique_key { get; set; }

        /// <summary>
        /// ZSUGGESTEDEVENTINFO.ZCHANGEDFIELDS
        /// </summary>
        public Int64? changed_fields { get; set; }

        /// <summary>
        /// ZSUGGESTEDEVENTINFO.ZCHANGESACKNOWLEDGED
        /// </summary>
        public Int64? changes_acknowledged { get; set; }

        /// <summary>
        /// ZSUGGESTEDEVENTINFO.ZTIMESTAMP
        /// </summary>
        public Double? timestamp { get; set; }

        /// <summary>
        /// ZSUGGESTEDEVENTINFO.ZEXTRACTIONGROUPIDENTIFIER
        /// </summary>
        public string extraction_group_identifier { get; set; }
    }
}
